/*
 * Plays main02 and main03 through typed commands, reading the tap target from the instruction text
 * and checking the round counter after each tap. After three right taps the results scene, the
 * stored game number, the reflex time and its saved totals are checked; a wrong colour or an early
 * tap sets the count back to 0/3.
 */
using UnityEngine;
using Xunit;

// main02 (three colours) and main03 (six): tap the colour that the text calls.
public class ColourGameTests : Play
{
	static string Called()
	{
		string text = TextOf("upperInstruction");
		// Cuts "Tap " and the closing character, then lowers the case: for "Tap Red." Substring(4,
		// 3) gives "red"; any other text gives null.
		return text.StartsWith("Tap ") ? text.Substring(4, text.Length - 5).ToLower() : null;
	}

	void PlayToTheResults(int game, string[] colours)
	{
		Do("press panel0" + game);
		for (int round = 1; round <= 3; round++)
		{
			WaitFor(() => Called() != null);
			Assert.Contains(Called(), colours);
			Assert.Equal(ColourOf(Called()), ColourOf("colourSelector"));
			// About 0.1 s passes before the tap, so the stored reflex must fall between 0.1 and
			// 0.2. "tap red" reaches the quad named red through the by-name tap.
			Do("wait 0.1", "tap " + Called(), "wait 0.016");
			Assert.Equal(round + "/3", TextOf("roundInd"));
		}
		Do("wait 0.1");
		Assert.Equal("FinishScene", Scene);
		Assert.Equal(game, dataStorage.sceneNumber);
		Assert.InRange(dataStorage.interSceneReflex, 0.1f, 0.2f);
		Assert.Equal(dataStorage.interSceneReflex, PlayerPrefs.GetFloat("main0" + game + ".TotalSeconds"));
		Assert.Equal(1, PlayerPrefs.GetInt("main0" + game + ".TotalGames"));
	}

	[Fact]
	public void Main02PlaysThreeColoursToTheResults()
	{
		PlayToTheResults(2, new[] { "red", "green", "blue" });
	}

	[Fact]
	public void Main03PlaysSixColoursToTheResults()
	{
		PlayToTheResults(3, new[] { "red", "green", "blue", "cyan", "magenta", "yellow" });
	}

	[Fact]
	public void WrongColourAndEarlyTapResetTheRun()
	{
		Do("press panel02");
		WaitFor(() => Called() != null);
		Do("tap " + Called(), "wait 0.016");
		Assert.Equal("1/3", TextOf("roundInd"));
		WaitFor(() => Called() != null);
		// Taps a colour that is surely not the called one.
		Do("tap " + (Called() == "red" ? "blue" : "red"), "wait 0.016");
		Assert.Equal("Wrong Colour!", TextOf("upperInstruction"));
		Assert.Equal("0/3", TextOf("roundInd"));

		Do("wait 0.6");
		WaitFor(() => Called() != null);
		// The second tap comes 0.1 s after a correct one, before any new colour is called, so it
		// counts as early.
		Do("tap " + Called(), "wait 0.1", "tap red", "wait 0.016");
		Assert.Equal("Too Early!", TextOf("upperInstruction"));
		Assert.Equal("0/3", TextOf("roundInd"));
	}
}
