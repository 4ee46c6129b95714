/*
 * Plays main04, where a panel appears and must be tapped, through the Play harness. PanelShown
 * polls panel01's renderer, so each test waits for the panel before it taps.
 */
using UnityEngine;
using Xunit;

public class Main04Tests : Play
{
	public Main04Tests()
	{
		Do("press panel04");
	}

	static bool PanelShown()
	{
		return GameObject.Find("panel01").GetComponent<Renderer>().enabled;
	}

	[Fact]
	public void TappingEachPanelEndsInTheResults()
	{
		for (int round = 1; round <= 5; round++)
		{
			WaitFor(() => PanelShown());
			Do("wait 0.1", "tap panel01");
			// Each hit echoes reflex1, in seconds, as milliseconds with two decimals.
			Assert.Equal((Find<PanelReflexScript>().reflex1 * 1000).ToString("f2") + "ms Again...", TextOf("upperInstruction"));
			Assert.Equal(round + "/5", TextOf("roundInd"));
		}
		Do("wait 0.1");
		Assert.Equal("FinishScene", Scene);
		Assert.Equal(4, dataStorage.sceneNumber);
		Assert.InRange(dataStorage.interSceneReflex, 0.1f, 0.2f);
		Assert.Equal(5, PlayerPrefs.GetInt("main04.TotalGames"));
	}

	[Fact]
	public void MissAndEarlyTapResetTheRun()
	{
		WaitFor(() => PanelShown());
		Do("tap panel01");
		WaitFor(() => PanelShown());
		Vector3 panel = GameObject.Find("panel01").transform.position;
		// Taps the corner opposite the panel's quadrant, so the tap is a sure miss. For example, a
		// panel at x < 0 gives x 1070.
		Do("tap " + (panel.x < 0 ? 1070 : 10) + " " + (panel.y < 0 ? 1910 : 10));
		Assert.Equal("Missed!", TextOf("upperInstruction"));
		Assert.Equal("0/5", TextOf("roundInd"));

		WaitFor(() => PanelShown());
		// The second press of the pair is reported as early. Like the miss, it leaves the count at
		// 0/5.
		Do("tap panel01", "tap panel01");
		Assert.Equal("Too Early!", TextOf("upperInstruction"));
		Assert.Equal("0/5", TextOf("roundInd"));
	}
}
