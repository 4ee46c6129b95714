/*
 * Plays the main01 reaction game through the Play harness's text commands, then checks its UI,
 * scene and stored totals. The constructor enters the game from the menu. Each test waits on
 * touchScript's static flags, taps the screen centre at 540 960, and reads texts, the loaded scene
 * and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Main01Tests : Play
{
	public Main01Tests()
	{
		Do("press panel01");
	}

	[Fact]
	public void RoundsEndInTheResultsWithTheirMean()
	{
		Assert.Equal("Tap when White!", TextOf("upperInstruction"));
		float[] rounds = new float[3];
		for (int round = 0; round < 3; round++)
		{
			WaitFor(() => touchScript.readyToTap);
			Assert.True(GameObject.Find("UIForeground").GetComponent<Image>().enabled);
			Assert.Equal("Tap Now!", TextOf("upperInstruction"));
			// The 0.1 s wait sets each tap about a tenth of a second after the cue, so every round
			// reads a reflex near that value.
			Do("wait 0.1", "tap 540 960");
			rounds[round] = touchScript.reflex;
			if (round == 0) Assert.Equal("1/3", TextOf("roundInd"));
		}
		Do("wait 0.1");
		Assert.Equal("FinishScene", Scene);
		Assert.Equal(1, dataStorage.sceneNumber);
		// The mean handed to the results scene must match the three reflex values read after each
		// tap, to four decimal places.
		Assert.Equal(rounds.Average(), dataStorage.interSceneReflex, 4);
		Assert.Equal(rounds.Sum(), PlayerPrefs.GetFloat("main01.TotalSeconds"), 4);
		Assert.Equal(3, PlayerPrefs.GetInt("main01.TotalGames"));
	}

	[Fact]
	public void EarlyTapShowsTooEarlyAndRestarts()
	{
		touchScript first = Find<touchScript>();
		Do("wait 0.4", "tap 540 960");
		Assert.Equal("Too Early!", TextOf("upperInstruction"));
		Do("wait 0.6");
		Assert.NotSame(first, Find<touchScript>());
		Assert.Equal("Tap when White!", TextOf("upperInstruction"));
	}

	[Fact]
	public void TapInARoundsFirstTenthsIsIgnored()
	{
		WaitFor(() => touchScript.readyToTap);
		// The second tap lands in the same frame as the first, so the counter still reading 1/3
		// and earlyTap staying false show that it was dropped.
		Do("tap 540 960", "tap 540 960");
		Assert.Equal("1/3", TextOf("roundInd"));
		Assert.False(touchScript.earlyTap);
	}

	[Fact]
	public void NoCueWhileHomeIsHeld()
	{
		// Holding home for 4.5 s keeps both the cue and its white overlay from appearing.
		Game.buttons["home"].down();
		Do("wait 4.5");
		Assert.False(touchScript.readyToTap);
		Assert.False(GameObject.Find("UIForeground").GetComponent<Image>().enabled);
	}
}
