/*
 * Plays main05, where the lit tile named by main05.selectedTile must be tapped. The LQuad and
 * RQuad columns hold five tiles each by default.
 */
using UnityEngine;
using Xunit;

public class Main05Tests : Play
{
	public Main05Tests()
	{
		Do("press panel05");
	}

	[Fact]
	public void TappingTheLitTilesEndsInTheResults()
	{
		for (int i = 1; i <= 5; i++)
		{
			Assert.NotNull(GameObject.Find("LQuad" + i));
			Assert.NotNull(GameObject.Find("RQuad" + i));
		}
		Assert.Equal("0/6", TextOf("gamesPlayed"));
		for (int round = 1; round <= 6; round++)
		{
			WaitFor(() => main05.readyToTap);
			Assert.Equal(Color.white, ColourOf(main05.selectedTile));
			// The 0.016 s wait runs one frame so that the tapped tile's change to black shows.
			Do("wait 0.1", "tap " + main05.selectedTile, "wait 0.016");
			Assert.Equal(Color.black, ColourOf(main05.selectedTile));
			Assert.Equal(round + "/6", TextOf("gamesPlayed"));
		}
		Do("wait 0.1");
		Assert.Equal("FinishScene", Scene);
		Assert.Equal(5, dataStorage.sceneNumber);
		Assert.InRange(dataStorage.interSceneReflex, 0.1f, 0.2f);
		// TotalGames counts one finished game of six rounds here, where main01 counts each round.
		Assert.Equal(1, PlayerPrefs.GetInt("main05.TotalGames"));
	}

	[Fact]
	public void WrongTileTurnsAllRedAndRestarts()
	{
		main05 first = Find<main05>();
		WaitFor(() => main05.readyToTap);
		// Picks LQuad1 unless that tile is the lit one, so the tap is always wrong.
		Do("tap " + (main05.selectedTile == "LQuad1" ? "RQuad1" : "LQuad1"));
		for (int i = 1; i <= 5; i++) Assert.Equal(Color.red, ColourOf("RQuad" + i));
		Do("wait 0.6");
		Assert.Equal("main05", Scene);
		Assert.NotSame(first, Find<main05>());
	}
}
