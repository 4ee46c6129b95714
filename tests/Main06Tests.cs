/*
 * Plays the two-player colour duel main06 by pressing each player's coloured buttons. Lit polls
 * the middle image for any colour but black. The colours array maps selectedColour 0, 1 and 2 to
 * the button suffixes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Main06Tests : Play
{
	static readonly string[] colours = { "red", "green", "blue" };

	public Main06Tests()
	{
		Do("press panel06");
	}

	static bool Lit()
	{
		return !GameObject.Find("middle").GetComponent<Image>().color.Equals(Color.black);
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name).GetComponent<Text>().enabled;
	}

	[Fact]
	public void FasterPlayerWinsAfterTheLastRound()
	{
		main06Script duel = Find<main06Script>();
		for (int round = 1; round <= 8; round++)
		{
			Assert.Equal("Round: " + round + "/8", TextOf("round"));
			WaitFor(Lit);
			string called = colours[duel.selectedColour];
			// Player one always presses first in the same step, so player one's time is the lower
			// and player one should win.
			Do("press p1_" + called, "press p2_" + called);
		}
		Assert.True(duel.gameEnd);
		Assert.Equal("You Win!", TextOf("p1_earlyText"));
		Assert.Equal("You Loose!", TextOf("p2_earlyText"));
		Assert.True(duel.p1_score < duel.p2_score);

		Do("press retry");
		Assert.NotSame(duel, Find<main06Script>());
		Do("press home");
		Assert.Equal("menuScene", Scene);
	}

	[Fact]
	public void EarlyOrWrongPressCostsTheDefaultPenalty()
	{
		main06Script duel = Find<main06Script>();
		Do("press p1_red");
		Assert.Equal("Too Early!", TextOf("p1_earlyText"));
		Assert.True(Shown("p1_earlyText_penalty"));
		Assert.Equal("750.00ms penalty", TextOf("p1_earlyText_penalty"));
		// The default penalty is stored as 750 milliseconds and is added to the score as 0.75 s.
		Assert.Equal(750, PlayerPrefs.GetFloat("main06.penalty"));
		Assert.Equal(0.75f, duel.p1_score, 4);

		WaitFor(Lit);
		// (selectedColour + 1) % 3 always names another colour. For example, selectedColour 2
		// gives 0, which is red.
		Do("press p2_" + colours[(duel.selectedColour + 1) % 3]);
		Assert.Equal("Wrong Colour!", TextOf("p2_earlyText"));
		Assert.Equal(0.75f, duel.p2_score, 4);
		// After 1.1 s the next round starts and the penalty label is hidden again.
		Do("wait 1.1");
		Assert.Equal("Round: 2/8", TextOf("round"));
		Assert.False(Shown("p1_earlyText_penalty"));
	}
}
