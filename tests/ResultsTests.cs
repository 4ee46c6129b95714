/*
 * Plays main01 through to the results screen. The results texts are checked against the game's
 * mean, the all-time average and the fastest game. PlayMain01 waits for each cue and taps after
 * the given delay, so a larger delay makes a slower game.
 */
using UnityEngine;
using Xunit;

public class ResultsTests : Play
{
	void PlayMain01(float late)
	{
		for (int round = 0; round < 3; round++)
		{
			WaitFor(() => touchScript.readyToTap);
			Do("wait " + late, "tap 540 960");
		}
		Do("wait 0.1");
		Assert.Equal("FinishScene", Scene);
	}

	[Fact]
	public void ShowsTheGameAgainstAverageAndFastestThenRetriesAndGoesHome()
	{
		Do("press panel01");
		PlayMain01(0.1f);
		// Only one game has been played, so its mean, the all-time average and the fastest time
		// are the same value, rounded to whole milliseconds.
		string mean = (dataStorage.interSceneReflex * 1000).ToString("f0");
		Assert.Equal("Your average for this game was " + mean + "ms.", TextOf("Text_thisGame"));
		Assert.Equal("Your all time average is " + mean + "ms.", TextOf("Text_allTime"));
		Assert.Equal("Your fastest time is " + mean + "ms", TextOf("Text_fastestAverage"));
		Assert.Equal("You beat your previous fastest time!", TextOf("Text_slowerFastestAverage"));

		Do("wait 0.2", "press retry");
		Assert.Equal("main01", Scene);
		// Tapping 0.5 s late makes this game slower than the first, so the fastest time stays at
		// the first game's mean.
		PlayMain01(0.5f);
		Do("wait 0.1");
		Assert.EndsWith("ms slower than your average.", TextOf("Text_slowerAverage"));
		Assert.Equal("Your fastest time is " + mean + "ms", TextOf("Text_fastestAverage"));
		Assert.EndsWith("ms slower than your fastest time.", TextOf("Text_slowerFastestAverage"));

		Do("wait 0.3", "press menu");
		Assert.Equal("menuScene", Scene);
	}

	[Fact]
	public void RetryWaitsForItsGuardAndSettingsOpenThisGames()
	{
		Do("press panel01");
		PlayMain01(0.1f);
		// Retry pressed at once is ignored and the scene stays. After 0.2 s the settings button is
		// accepted.
		Do("press retry");
		Assert.Equal("FinishScene", Scene);
		Do("wait 0.2", "press settings");
		Assert.Equal("Settings", Scene);
		Assert.Equal(1, settingsScript_settings.permSceneNumber);
	}
}
