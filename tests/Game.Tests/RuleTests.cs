/*
 * Checks the game's rules on forced states. Most cases start a player, set the theme, the line
 * count and machine 0's stops through Game's private members, call GetItem and GetWin, and then
 * read win_machine, win_type or win_position. The rest spin with a chosen seed and compare reel
 * stops, nudges and the saved stop keys. Stops turns stop indices back into item names so they
 * compare with what Centre reads off the screen.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules the jobs rest on: pay tables, nudges, stakes and the saved stops.
public class RuleTests
{
	/// <summary>
	/// Adds the reel length before taking the remainder, so an index down to minus that length
	/// wraps: -1 on a reel of 20 gives 19.
	/// </summary>
	static string[] Stops(int machine, Func<int, int> index)
	{
		int[][] reel = Play.Get<int[][]>("REEL");
		return Enumerable.Range(0, 3).Select(j => "item_" + reel[j][(index(j) + reel[j].Length) % reel[j].Length]).ToArray();
	}

	// One case for each family of pay table, on stops whose win is worked out by hand.
	[Theory]
	[InlineData(2, new[] { 0, 8, 4 }, 1, 240, "triple_seven_red")]
	[InlineData(4, new[] { 13, 3, 19 }, 1, 10, "awesome")]
	[InlineData(6, new[] { 8, 14, 2 }, 1, 80, "awesome")]
	[InlineData(7, new[] { 0, 0, 0 }, 1, 2400, "triple_seven_rwb")]
	[InlineData(8, new[] { 0, 0, 0 }, 1, 5000, "superx10")]
	[InlineData(9, new[] { 0, 0, 8 }, 1, 4000, "triple_cherry")]
	[InlineData(10, new[] { 8, 8, 8 }, 1, 800, "trivial")]
	[InlineData(11, new[] { 0, 0, 0 }, 9, 5020, "super_triple__diamond")]
	[InlineData(3, new[] { 0, 0, 0 }, 1, 3000, "super_triple__bonus")]
	[InlineData(1, new[] { 10, 14, 4 }, 1, 3000, "superx5")]
	[InlineData(5, new[] { 1, 1, 1 }, 1, 80, "triple_cherry")]
	public void PayTablesPayKnownStops(int theme, int[] stops, int lines, int win, string type)
	{
		Win(theme, stops, lines);
		Assert.Equal(win, Play.Get<int[]>("win_machine")[0]);
		// Reads win_type through Array, taking its first row and first entry, so the test needs no
		// access to Game's private types.
		Assert.Equal(type, Play.Get<Array>("win_type").Cast<Array>().First().GetValue(0).ToString());
	}

	static void Win(int theme, int[] stops, int lines)
	{
		Play.Start();
		// SetTheme takes the Themes enum, so the number is converted with Enum.ToObject first.
		Play.Call("SetTheme", Enum.ToObject(Play.Type("Themes"), theme));
		Play.Set("_payline", lines);
		// Writes machine 0's stops into the live array, which GetItem then reads for each of the
		// three reels.
		Play.Get<int[][]>("reel_index")[0] = stops;
		for (int i = 0; i < 3; i++) Play.Call("GetItem", 0, i);
		Play.Call("GetWin", 0);
	}

	// x2345: a 4 beside a 3 in the middle pays, and the blank on the other outer reel is not lit.
	[Fact]
	public void WinLightsOnlyTheStopsThatPay()
	{
		Win(1, new[] { 10, 5, 1 }, 1);
		// The 4 and the 3 pay 4 × 3 = 12; win_position lights the first two reels and marks the
		// third -1.
		Assert.Equal(4 * 3, Play.Get<int[]>("win_machine")[0]);
		Assert.Equal(new[] { 1, 1, -1 }, Play.Get<int[][][]>("win_position")[0][0]);
	}

	[Fact]
	public void DollarReelsNudgeOntoTheRowThatPays()
	{
		Play.Theme(4, 2);
		Play.Spin();
		int[] index = Play.Get<int[][]>("reel_index")[0], adjust = Play.Get<int[][]>("reel_adjust")[0];
		// Seed 2 nudges the first reel by one. The centre then shows index minus adjust, and the
		// saved key Reel4_1 holds those stops split by '|'.
		Assert.Equal(new[] { 1, 0, 0 }, adjust);
		Assert.Equal(Stops(0, j => index[j] - adjust[j]), Play.Centre());
		Assert.Contains("[sound] Sounds/adjust", Play.Log());
		Assert.Equal((index[0] - 1) + "|" + index[1] + "|" + index[2], PlayerPrefs.GetString("Reel4_1"));
	}

	[Fact]
	public void MaxBetIsCappedByTheCredit()
	{
		Play.Theme(11, 1, ("Credit", 5));
		Play.Click("bt_betmax");
		Assert.Equal(1, Play.Get<int>("_bet"));
		// With 5 credits, max bet on theme 11 drops to bet 1 on 5 lines, a total of 5 that takes
		// the credit to 0.
		Assert.Equal(5, Play.Get<int>("_payline"));
		Assert.Equal("5", Play.Get<GameObject>("betNumber").GetComponent<Text>().text);
		Assert.Equal(0, Play.Get<int>("_credit"));
		Assert.True(Play.Get<bool>("isSpinning"));
	}

	[Fact]
	public void SpinInProgressBlocksBetsBackAndAnotherSpin()
	{
		Play.Theme(2);
		Play.Click("bt_spin");
		Play.Click("bt_spin");
		Play.Click("bt_betone");
		Play.Click("bt_close");
		// While the reels turn, a second spin, bet one and close do nothing: one stake is taken,
		// the bet stays 1 and the machine stays drawn.
		Assert.Equal(2500 - 1, Play.Get<int>("_credit"));
		Assert.Equal(1, Play.Get<int>("_bet"));
		Assert.Contains("[Images/theme_triple/bg]", Engine.Show());
	}

	[Fact]
	public void EachThemeKeepsItsOwnStops()
	{
		Play.Theme(1);
		string[] start = Play.Centre();
		// Theme 1 opens on stops 10, 13 and 4 with seed 1, and shows them again after another
		// theme has been played.
		Assert.Equal(Stops(0, j => new[] { 10, 13, 4 }[j]), start);
		Play.Click("bt_close");
		Play.Click("bt_next");
		Engine.Step(1.5f);
		Play.Click("theme_triple");
		Play.Spin();
		Play.Click("bt_close");
		Play.Click("bt_prev");
		Engine.Step(1.5f);
		Play.Click("theme_x2345");
		Assert.Equal(start, Play.Centre());
	}
}
