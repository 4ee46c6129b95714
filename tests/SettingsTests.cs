/*
 * Checks the Settings scene: the rounds, tiles and penalty inputs and their stored PlayerPrefs,
 * the global average, and the clear buttons with their yes/no dialogue. Each test enters through a
 * menu button, and Open waits for the scene to load. Played seeds stats and settings for all six
 * games, so the tests can see what a clear removes and what it keeps.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingsTests : Play
{
	void Open(string button)
	{
		Do("press " + button, "wait 0.05");
		Assert.Equal("Settings", Scene);
	}

	/// <summary>
	/// Here an element counts as shown when its Image component is enabled.
	/// </summary>
	static bool Shown(string name)
	{
		return GameObject.Find(name).GetComponent<Image>().enabled;
	}

	[Fact]
	public void AppliedRoundsAreStoredAndPlayedAndTheMenuStays()
	{
		Open("button1");
		// With nothing stored, main01's rounds per game show the default of 3.
		Assert.Equal("3", GameObject.Find("InputField_0").GetComponent<InputField>().text);
		Do("type InputField_0 5", "press apply", "wait 0.016");
		Assert.Equal("menuScene", Scene);
		// After another 0.5 s the menu is still loaded, so applying does not lead on to another
		// scene.
		Do("wait 0.5");
		Assert.Equal("menuScene", Scene);
		Assert.Equal(5, PlayerPrefs.GetInt("main01.maxGames"));
		Do("press panel01");
		Assert.Equal("0/5", TextOf("roundInd"));
	}

	[Fact]
	public void EmptyFieldAndBackLeaveTheSetting()
	{
		PlayerPrefs.SetInt("main02.maxGames", 4);
		Open("button2");
		Assert.Equal("4", TextOf("Text_inputNumber_0"));
		// Applying an empty entry keeps the stored 4, and pressing back afterwards discards the
		// typed 9.
		Do("type InputField_0 ", "press apply", "wait 0.016");
		Assert.Equal(4, PlayerPrefs.GetInt("main02.maxGames"));
		Open("button2");
		Do("type InputField_0 9", "press back", "wait 0.5");
		Assert.Equal("menuScene", Scene);
		Assert.Equal(4, PlayerPrefs.GetInt("main02.maxGames"));
	}

	[Fact]
	public void TilesAreStoredEvenAndPlayed()
	{
		Open("button5");
		Assert.Equal("Number of tiles", TextOf("preText_inputNumber_1"));
		// The odd count 7 is stored as 8. The game then builds four tiles per column, RQuad1 to
		// RQuad4.
		Do("type InputField_1 7", "press apply", "wait 0.016");
		Assert.Equal(8, PlayerPrefs.GetInt("main05.tiles"));
		Do("press panel05");
		Assert.NotNull(GameObject.Find("RQuad4"));
		Assert.Null(GameObject.Find("RQuad5"));
	}

	[Fact]
	public void PenaltySliderSnapsToFiftyMillisecondsAndIsStored()
	{
		Do("press button6", "show");
		Assert.Equal("Incorrect Penalty", TextOf("slider_Text"));
		Assert.Equal(0.75f, GameObject.Find("Slider").GetComponent<Slider>().value);
		// The slider's value is in seconds and its label in milliseconds, in steps of 50: 0.4
		// shows 400ms, 0.02 shows 50ms and 0.33 shows 350ms.
		Do("slide 0.4");
		Assert.Equal("400ms", TextOf("valueIndicator"));
		Do("slide 0.02");
		Assert.Equal("50ms", TextOf("valueIndicator"));
		Do("slide 0.33");
		Assert.Equal("350ms", TextOf("valueIndicator"));
		// main06's settings keep the Clear button hidden.
		Assert.False(Shown("Clear"));
		Do("press apply", "wait 0.016");
		// The applied penalty is stored in milliseconds, as 350.
		Assert.Equal(350, PlayerPrefs.GetFloat("main06.penalty"));
	}

	[Fact]
	public void GlobalAverageIsTheMeanOfTheGamesWithData()
	{
		Open("globalSettings");
		Text average = (Text)GameObject.Find("AllAverageField").GetComponentInChildren(typeof(Text));
		Assert.Equal("Play A Game to get data", average.text);
		Do("press back");
		// main01 averages 0.9/3 = 0.3 s and main02 0.5/1 = 0.5 s, and their mean is 400ms. A mean
		// over all rounds, 1.4/4, would give 350ms, so the global value is a mean of each game's
		// mean.
		PlayerPrefs.SetFloat("main01.TotalSeconds", 0.9f);
		PlayerPrefs.SetInt("main01.TotalGames", 3);
		PlayerPrefs.SetFloat("main02.TotalSeconds", 0.5f);
		PlayerPrefs.SetInt("main02.TotalGames", 1);
		Open("globalSettings");
		average = (Text)GameObject.Find("AllAverageField").GetComponentInChildren(typeof(Text));
		Assert.Equal("400ms", average.text);
	}

	/// <summary>
	/// Stores two games, a fastest time of 0.2 s and 4 rounds for every game, plus tile and penalty
	/// settings, so clears can be checked against what they keep.
	/// </summary>
	void Played()
	{
		for (int game = 1; game <= 6; game++)
		{
			PlayerPrefs.SetInt("main0" + game + ".TotalGames", 2);
			PlayerPrefs.SetFloat("main0" + game + ".fastest", 0.2f);
			PlayerPrefs.SetInt("main0" + game + ".maxGames", 4);
		}
		PlayerPrefs.SetInt("main05.tiles", 6);
		PlayerPrefs.SetFloat("main06.penalty", 500);
	}

	[Fact]
	public void GamesClearOnlyItsStatsAndOnlyAfterYes()
	{
		Played();
		Open("button2");
		Do("press Clear");
		Assert.True(Shown("WarningDialogue"));
		// No hides the dialogue, and a yes pressed while it is hidden clears nothing.
		Do("press no");
		Assert.False(Shown("WarningDialogue"));
		Do("press yes");
		Assert.Equal(2, PlayerPrefs.GetInt("main02.TotalGames"));
		Do("press Clear", "press yes");
		Assert.False(Shown("WarningDialogue"));
		// Only main02's TotalGames and fastest are zeroed. main01's stats and main02's rounds
		// setting remain.
		Assert.Equal(0, PlayerPrefs.GetInt("main02.TotalGames"));
		Assert.Equal(0, PlayerPrefs.GetFloat("main02.fastest"));
		Assert.Equal(2, PlayerPrefs.GetInt("main01.TotalGames"));
		Assert.Equal(4, PlayerPrefs.GetInt("main02.maxGames"));
	}

	[Fact]
	public void GlobalClearsAllStatsThenResetsTheGameSettings()
	{
		Played();
		Open("globalSettings");
		// ClearSettings followed by no is cancelled. Clear followed by yes zeroes every game's
		// TotalGames but keeps each maxGames.
		Do("press ClearSettings", "press no", "press Clear", "press yes");
		for (int game = 1; game <= 6; game++)
		{
			Assert.Equal(0, PlayerPrefs.GetInt("main0" + game + ".TotalGames"));
			Assert.Equal(4, PlayerPrefs.GetInt("main0" + game + ".maxGames"));
		}
		// ClearSettings followed by yes zeroes the rounds, tiles and penalty settings.
		Do("press ClearSettings", "press yes");
		for (int game = 1; game <= 6; game++) Assert.Equal(0, PlayerPrefs.GetInt("main0" + game + ".maxGames"));
		Assert.Equal(0, PlayerPrefs.GetInt("main05.tiles"));
		Assert.Equal(0, PlayerPrefs.GetFloat("main06.penalty"));
	}
}
