/*
 * Checks menuScene's navigation: each game panel and settings button, the way back by Escape, home
 * or back, and the harness's answer to commands it can't carry out.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void EachPanelStartsItsGameAndEscapeComesBack()
	{
		for (int game = 1; game <= 6; game++)
		{
			Do("press panel0" + game);
			Assert.Equal("main0" + game, Scene);
			Do("key Escape", "wait 0.1");
			Assert.Equal("menuScene", Scene);
		}
	}

	[Fact]
	public void HomeButtonOfMain01GoesBackToTheMenu()
	{
		Do("press panel01", "press home");
		Assert.Equal("menuScene", Scene);
	}

	[Fact]
	public void ACommandThatCantBeDoneIsAnsweredAndTheNextRuns()
	{
		// Do returns the last command's result, so true means the game still runs after all three
		// commands failed. Each failure writes one line to output.
		Assert.True(Do("slide 0.5", "wait abc", "key Enter"));
		// Carriage returns are stripped, so the check holds whatever newline the writer uses.
		Assert.Equal("Can't do 'slide 0.5' here: no such command or object.\nCan't do 'wait abc' here: no such command or object.\nCan't do 'key Enter' here: no such command or object.\n", output.ToString().Replace("\r", ""));
		Do("press panel01");
		Assert.Equal("main01", Scene);
	}

	[Fact]
	public void FitterFollowsTheScreensRatio()
	{
		// The fitter's ratio is width over height: 1080/1920 = 0.5625.
		Assert.Equal(1080f / 1920, Find<AspectRatioFitter>().aspectRatio);
	}

	[Fact]
	public void SettingsButtonsOpenEachGamesSettingsTheGlobalOnesAndQuit()
	{
		for (int game = 1; game <= 6; game++)
		{
			Do("press button" + game, "wait 0.016");
			Assert.Equal("Settings", Scene);
			// permSceneNumber holds the game's number, and globalSettings sets it to 10.
			Assert.Equal(game, settingsScript_settings.permSceneNumber);
			Assert.Equal("Rounds per game", TextOf("preText_inputNumber_0"));
			Do("press back");
			Assert.Equal("menuScene", Scene);
		}
		Do("press globalSettings", "wait 0.016");
		Assert.Equal(10, settingsScript_settings.permSceneNumber);
		Assert.True(GameObject.Find("AllAverageText").GetComponent<Text>().enabled);
		Do("press back", "wait 0.5");
		Assert.Equal("menuScene", Scene);
		// Quit makes Do return false, because the game stops running.
		Assert.False(Do("press quit"));
	}
}
