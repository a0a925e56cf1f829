using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// One test for each job of JOBS.md, driven as the console player drives the game.
public class JobTests
{
	/// <summary>
	/// Formats a number the way the screen prints a text: quoted, with a group separator and at
	/// least one digit, so 2500 gives "2,500" under an English culture and 0 gives "0".
	/// </summary>
	static string Credits(int credit) { return string.Format("\"{0:#,###0}\"", credit); }

	/// <summary>
	/// Reads the named Game field as a GameObject and returns its Text's string, the same value
	/// Show prints between quotes.
	/// </summary>
	static string TextOf(string field) { return Play.Get<GameObject>(field).GetComponent<Text>().text; }

	[Fact]
	public void StartUpAndResumeKeepWhatWasSaved()
	{
		Play.Start();
		Assert.Contains(Credits(2500), Engine.Show());
		Play.Click("bt_setting");
		Play.Click("SOUND ON");
		Play.Click("bt_close");
		Play.Click("bt_plus");
		Play.Click("Collect 50 Credits");
		Play.Click("bt_close");
		Play.Click("bt_next");
		// Waits for the carousel slide to end, because Engine.Click only finds buttons whose
		// origin lies inside the mask above them, and theme_triple is not clickable until its page
		// has moved into view.
		Engine.Step(1.5f);
		Play.Click("theme_triple");
		// From the default bet of 1 this leaves 2, which the restart below expects to find saved.
		Play.Click("bt_betone");
		Play.Spin();
		int credit = Play.Get<int>("_credit");
		string[] stops = Play.Centre();

		// Restart keeps the prefs file, so everything below checks what the first run saved: the
		// credit, the carousel page, the sound switch, the bet, the used 50-credit gift and the
		// triple theme's reel stops.
		Play.Restart();
		Assert.Contains(Credits(credit), Engine.Show());
		Assert.Contains("[Images/theme_triple] <button>", Engine.Show());
		Assert.False(Play.Get<bool>("isSound"));
		Assert.Equal(2, Play.Get<int>("_bet"));
		Play.Click("bt_plus");
		Assert.Equal("Collect 50 Credits is not interactable", Engine.Click("Collect 50 Credits"));
		Play.Click("bt_close");
		Play.Click("theme_triple");
		Assert.Equal(stops, Play.Centre());
	}

	[Fact]
	public void CarouselPagesWithButtonsAndSwipes()
	{
		Play.Start();
		// On the first carousel page the previous button is drawn but switched off.
		Assert.Equal("bt_prev is not interactable", Engine.Click("bt_prev"));
		Play.Click("bt_next");
		Engine.Step(1.5f);
		Assert.Contains("[Images/theme_triple] <button>", Engine.Show());
		Assert.Contains("[sound] Sounds/slide", Play.Log());
		// The default swipe of 200 units over 5 frames, 40 units a frame, turns one page.
		Assert.Equal("swiped left", Engine.Swipe(true));
		Engine.Step(1.5f);
		Assert.Contains("[Images/theme_bigbonus] <button>", Engine.Show());
		Engine.Swipe(false);
		Engine.Step(1.5f);
		Play.Click("bt_prev");
		Engine.Step(1.5f);
		// One swipe right and one press of bt_prev bring the carousel back two pages to the first,
		// where the triple theme lies outside the mask and is not drawn.
		Assert.Contains("[Images/theme_x2345] <button>", Engine.Show());
		Assert.DoesNotContain("theme_triple]", Engine.Show());

		// A slow drag past the threshold snaps back to the nearest page instead of turning one.
		Paging paging = GameObject.Find("ScrollView").GetComponent<Paging>();
		// 120 units over 40 frames is 3 units a frame against the default 40. CurrentPage counts
		// from 1, the page the carousel opens on.
		Engine.Swipe(true, 40, 120);
		Engine.Step(1.5f);
		Assert.Equal(1, paging.CurrentPage());

		// A new page count keeps the page shown.
		Play.Click("bt_next");
		Engine.Step(1.5f);
		Play.Click("bt_next");
		Engine.Step(1.5f);
		// Two presses of bt_next from page 1 reach page 3, which ChangePages(10) must keep.
		paging.ChangePages(10);
		Assert.Equal(3, paging.CurrentPage());
	}

	[Fact]
	public void ThemeButtonBuildsItsMachineAndCloseGoesBack()
	{
		Play.Theme(4);
		string screen = Engine.Show();
		Assert.Contains("[Images/theme_deluxe/bg]", screen);
		Assert.Contains("[Images/bt_spin] <button>", screen);
		// One machine of three reels gives three centre stops, the lines Centre picks out at
		// masked height 0.
		Assert.Equal(3, Play.Centre().Length);
		Play.Click("bt_close");
		Assert.Contains("[Images/theme_deluxe] <button>", Engine.Show());
	}

	[Fact]
	public void SpinTakesTheBetStopsOnTheChosenStopsAndPaysTheWin()
	{
		// Seed 12 is one on which the first spin of theme 2 wins, as win > 0 asserts; the stake is
		// the default bet of 1.
		Play.Theme(2, 12);
		Play.Spin();
		int win = Play.Get<int>("_win");
		Assert.True(win > 0);
		Assert.Equal(2500 - 1 + win, Play.Get<int>("_credit"));
		// The new credit is already in PlayerPrefs once the spin has settled.
		Assert.Equal(2500 - 1 + win, PlayerPrefs.GetInt("Credit"));
		Assert.Contains(Credits(2500 - 1 + win), Engine.Show());
		Assert.Equal(win.ToString(), TextOf("winNumber"));
		int[][] reel = Play.Get<int[][]>("REEL"), index = Play.Get<int[][]>("reel_index");
		// reel_index[0] holds machine 0's stop on each reel, and the centre of reel j shows
		// REEL[j] at that stop.
		Assert.Equal(Enumerable.Range(0, 3).Select(j => "item_" + reel[j][index[0][j]]), Play.Centre());
		// One stop sound per reel.
		Assert.Equal(3, Play.Log().Split('\n').Count(l => l == "[sound] Sounds/stop"));
	}

	[Fact]
	public void BetOneAndMaxBetOrBetAndLineSetTheStake()
	{
		Play.Theme(2);
		Play.Click("bt_betone");
		Play.Click("bt_betone");
		Assert.Equal("3", TextOf("betNumber"));
		Play.Click("bt_betone");
		// Bet one cycles 1, 2, 3 and then back to 1.
		Assert.Equal("1", TextOf("betNumber"));
		Play.Click("bt_betmax");
		// Max bet on this theme stakes 3 and starts the spin at once, with no press of bt_spin.
		Assert.Equal(2500 - 3, Play.Get<int>("_credit"));
		Assert.True(Play.Get<bool>("isSpinning"));

		Play.Theme(1);
		Play.Click("bt_line");
		Play.Click("bt_bet");
		Assert.Equal("1", TextOf("lineNumber"));
		Assert.Equal("2", TextOf("totalNumber"));
		List<GameObject>[] lines = Play.Get<List<GameObject>[]>("paylineImages");
		Assert.Equal(1f, lines[0][0].GetComponent<Image>().color.a);
		Assert.Equal(0.3f, lines[0][1].GetComponent<Image>().color.a);
	}

	[Fact]
	public void IdenticalMachinesMultiplyTheirWinsAndThePaytableToggles()
	{
		// Seed 23 gives exactly one group of identical machines on theme 14, which Assert.Single
		// checks.
		Play.Theme(14, 23);
		Play.Spin();
		int[] group = Assert.Single(Play.Get<List<int[]>>("identicals"));
		// Cloned because calling GetWin again below rewrites win_machine in place.
		int[] wins = (int[])Play.Get<int[]>("win_machine").Clone();
		Assert.Equal(wins.Sum(), Play.Get<int>("_win"));
		Play.Call("GetWin", group[0]);
		// GetWin on the group's first machine alone gives its unmultiplied win, and the spin
		// stored that times the group size: a base win of 10 in a group of 3 would have stored 30.
		Assert.Equal(Play.Get<int[]>("win_machine")[group[0]] * group.Length, wins[group[0]]);

		Play.Theme(12);
		Assert.Contains("[Images/theme_triplex2/paytable]", Engine.Show());
		Play.Click("bt_down");
		// The first bt_down hides the pay table and the second brings it back, with bt_up then
		// drawn.
		Assert.DoesNotContain("paytable]", Engine.Show());
		Play.Click("bt_down");
		Assert.Contains("[Images/theme_triplex2/paytable]", Engine.Show());
		Assert.Contains("[Images/bt_up] <button>", Engine.Show());
	}

	[Fact]
	public void BigBonusWinArmsTheWheelThatSettlesTheWin()
	{
		// Theme 3 spins with bt_bonus_y, and its sound starts off so the loop below can read each
		// switch from the log.
		Play.Theme(3, 1, ("isSound", "False"));
		Play.Click("bt_bonus_y");
		// Waits at most 500 frames for the wheel to be armed. The spin is still running then, the
		// win shows as the bonus text, and no credit has been paid beyond the stake.
		for (int i = 0; i < 500 && !Play.Get<bool>("isBonusReadyToSpin"); i++) Engine.Step(Engine.FRAME);
		Assert.True(Play.Get<bool>("isSpinning"));
		Assert.Equal("BO,NUS", TextOf("winNumber"));
		Assert.Contains("[Images/bonus_frame_", Engine.Show());
		Assert.Equal(2500 - 1, Play.Get<int>("_credit"));

		// Reads ahead the multiplier the wheel will stop on, from BONUS at bonus_index.
		int bonus = Play.Get<int[]>("BONUS")[Play.Get<int>("bonus_index")];
		Play.Click("bt_bonus_y");
		Engine.Step(0.5f);
		// Once up to speed, the wheel clicks only while sound is on, as it is switched during the spin.
		foreach (string sound in new[] { "SOUND OFF", "SOUND ON", "SOUND OFF" })
		{
			Play.Log();
			Engine.Step(0.5f);
			// Sound starts off and the settings button reads the current state. The first pass
			// hears nothing and clicks SOUND OFF to turn sound on, the second hears the wheel and
			// turns it off, and the third hears nothing again.
			Assert.Equal(sound == "SOUND ON", Play.Log().Contains("[sound] Sounds/bonus_reel"));
			Play.Click("bt_setting");
			Play.Click(sound);
			Play.Click("bt_close");
		}
		for (int i = 0; i < 500 && !Play.Log().Contains("[sound] Sounds/bonus_stop"); i++) Engine.Step(Engine.FRAME);
		Engine.Step(0.5f);
		Assert.Contains("[Images/txt_bonus" + bonus + "x]", Engine.Show());
		Assert.Contains("[Images/theme_bigbonus/bonus_" + bonus + "] y=0", Engine.Show());
		Assert.Equal(bonus, Play.Get<int>("MULTIPLE"));
		Play.Settle();
		Assert.Equal(2500 - 1 + Play.Get<int>("_win"), Play.Get<int>("_credit"));

		// Nudged one row up, the wheel centres the stop below, whose highlight then plays.
		Bonus wheel = GameObject.Find("Bonus").GetComponent<Bonus>();
		wheel.startAdjust(1);
		Engine.Step(Engine.FRAME);
		wheel.runEffect(0);
		Engine.Step(0.1f);
		// On the seven-stop wheel, adding 6 and taking the remainder steps one stop back with
		// wrap: index 0 gives 6 and index 3 gives 2.
		int below = Play.Get<int[]>("BONUS")[(Play.Get<int>("bonus_index") + 6) % 7];
		Assert.Contains("[Images/theme_bigbonus/bonus_" + below + "] y=0", Engine.Show());
		Assert.Contains("[Images/theme_bigbonus/bonus_" + below + "_on]", Engine.Show());

		// A fresh spin takes the bonus frames away.
		Play.Spin("bt_bonus_y");
		Assert.DoesNotContain("[Images/bonus_frame_", Engine.Show());
	}

	[Fact]
	public void SpinOrMaxBetWithoutCreditOpensFreeCredits()
	{
		// The credit is given as an int, so Start saves it with SetInt rather than as a string.
		Play.Theme(2, 1, ("Credit", 0));
		Play.Click("bt_spin");
		Assert.True(Play.Get<bool>("isFreeView"));
		Assert.Contains("\"CURRENT CREDITS\"", Engine.Show());
		Play.Click("bt_close");
		Play.Click("bt_betmax");
		Assert.True(Play.Get<bool>("isFreeView"));
		// Neither refused spin takes any credit.
		Assert.Equal(0, Play.Get<int>("_credit"));

		// Enough for the one line chosen, though not for all nine: the spin goes ahead.
		Play.Theme(1, 1, ("Credit", 5));
		Play.Click("bt_line");
		Play.Click("bt_spin");
		Assert.False(Play.Get<bool>("isFreeView"));
		// One line at the default bet of 1 costs 1, so 5 leaves 4.
		Assert.Equal(5 - 1, Play.Get<int>("_credit"));
	}

	[Fact]
	public void FreeCreditsPayOnceUntilTheirDeadlines()
	{
		Play.Start();
		Play.Click("bt_plus");
		Play.Click("Collect 50 Credits");
		Assert.Equal("Collect 50 Credits is not interactable", Engine.Click("Collect 50 Credits"));
		Play.Click("Collect 500 Credits");
		// The skipped ad pays nothing, as the credit just below shows; the second click pays 30,
		// as the saved credit shows.
		Advertisement.nextResult = ShowResult.Skipped;
		Play.Click("WATCH AD & GET 30");
		Assert.Equal(2550 + 500, Play.Get<int>("_credit"));
		Play.Click("WATCH AD & GET 30");
		Assert.Equal("WATCH AD & GET 30 is not interactable", Engine.Click("WATCH AD & GET 30"));
		Assert.Equal(2550 + 500 + 30, PlayerPrefs.GetInt("Credit"));
		// The three deadlines are stored as times compared with UTC now: four hours for the hourly
		// gift, a day for the daily one and five minutes until the next ad.
		Assert.InRange((DateTime.Parse(PlayerPrefs.GetString("hourly")) - DateTime.UtcNow).TotalMinutes, 239, 240);
		Assert.InRange((DateTime.Parse(PlayerPrefs.GetString("daily")) - DateTime.UtcNow).TotalHours, 23.9, 24);
		Assert.InRange((DateTime.Parse(PlayerPrefs.GetString("ad")) - DateTime.UtcNow).TotalSeconds, 280, 300);
		Assert.Contains("\"Next ad in 04:5", Engine.Show());
		Assert.Equal(-10f, Play.Get<GameObject>("freeCredit_main").transform.localPosition.y);

		// Moving the ad deadline a second into the past and zeroing ticks lets the next frame turn
		// the ad button back on, so the second ad brings the ad credit to 60.
		Play.Set("ad", DateTime.UtcNow.AddSeconds(-1));
		Play.Set("ticks", 0L);
		Engine.Step(Engine.FRAME);
		Play.Click("WATCH AD & GET 30");
		Assert.Equal(2550 + 500 + 60, Play.Get<int>("_credit"));
		Play.Click("bt_close");
		Assert.False(Play.Get<bool>("isFreeView"));
	}

	[Fact]
	public void SettingsSwitchSoundAndOpenTheServices()
	{
		Play.Start();
		Play.Click("bt_setting");
		Play.Click("SOUND ON");
		// With sound off, the sound button is drawn with the gray sprite, and isSound is saved as
		// the string "False".
		Assert.Contains("[Images/bt_gray] <button>", Engine.Show());
		Assert.Equal("False", PlayerPrefs.GetString("isSound"));
		Play.Click("ACHIEVEMENTS");
		Play.Click("LEADERBOARD");
		Play.Click("RATE NOW");
		string log = Play.Log();
		Assert.Contains("[sign-in] signed in", log);
		Assert.Contains("[achievements]", log);
		Assert.Contains("[leaderboard] " + GPGSIds.leaderboard_jackpot_amount, log);
		Assert.Contains("[open] market://details?id=com.midalio.tripleall", log);
		// From sign-in onward the log holds no sound, since sound was turned off before these
		// clicks.
		Assert.DoesNotContain("[sound]", log.Substring(log.IndexOf("[sign-in]")));
		Play.Click("bt_close");
		Assert.Contains("[Images/bt_next] <button>", Engine.Show());
	}

	[Fact]
	public void ReviewPromptSavesTheChoiceOrCloses()
	{
		// Theme 2 with 51 saved spins, using seed 14 here and 35 below; once settings are opened
		// and closed, the review prompt is up.
		Play.Theme(2, 14, ("SpinCount", 51));
		Play.Click("bt_setting");
		Play.Click("bt_close");
		Play.Click("REVIEW");
		Assert.Equal("True", PlayerPrefs.GetString("isReview"));
		Assert.Contains("[open] market://details?id=com.midalio.tripleall", Play.Log());
		Assert.DoesNotContain("\"REVIEW\"", Engine.Show());

		Play.Theme(2, 35, ("SpinCount", 51));
		Play.Click("bt_setting");
		Play.Click("bt_close");
		Play.Click("LATER");
		Assert.DoesNotContain("\"LATER\"", Engine.Show());
		// LATER only closes the prompt, and isReview stays false.
		Assert.False(Play.Get<bool>("isReview"));

		// Raised on the menu, it shows over the menu, and a theme opened after it is the only machine.
		Play.Start(14, ("SpinCount", 51), ("Theme", 2));
		Play.Click("bt_setting");
		Play.Click("bt_close");
		Play.Click("LATER");
		Assert.Contains("[Images/bt_next] <button>", Engine.Show());
		Play.Click("theme_triple");
		Play.Spin();
		Assert.Equal(3, Play.Centre().Length);
		// The credit moved, so the spin went through.
		Assert.NotEqual(2500, Play.Get<int>("_credit"));
	}

	[Fact]
	public void SignedInWinsReportTheTotalAndTheAchievements()
	{
		Play.Theme(11, 21);
		Play.Click("bt_leader");
		Play.Spin();
		Play.Click("bt_leader");
		string log = Play.Log();
		int total = Play.Get<int>("_win");
		// The win of the spin between the two leaderboard presses is reported as the score, along
		// with the triple red seven achievement and rank 1 for that total.
		Assert.Contains("[leaderboard] " + GPGSIds.leaderboard_jackpot_amount + " <- " + total, log);
		Assert.Contains("[achievement] achievement_triple_seven_red", log);
		Assert.Contains("rank:1, score: " + string.Format("{0:#,###0}", total), log);
	}

	[Fact]
	public void InterstitialsShowUnlessNoAdsWasBought()
	{
		Play.Theme(2);
		Play.Click("bt_close");
		Play.Click("bt_setting");
		Play.Click("bt_close");
		Play.Click("bt_plus");
		string log = Play.Log();
		Assert.Contains("[interstitial ad] interstitial_full", log);
		// Closing the machine, opening settings and opening free credits show one full and two
		// short interstitials between them.
		Assert.Equal(2, log.Split('\n').Count(l => l == "[interstitial ad] interstitial_short"));

		// Buying the no-ads product stops interstitials at once.
		Play.Call("ResultBuyItem", "com.midalio.tripleall.iap.noad");
		Play.Click("bt_close");
		Play.Click("bt_setting");
		Assert.DoesNotContain("[interstitial ad]", Play.Log());
	}

	[Fact]
	public void PauseSchedulesRemindersAndResumeShowsTheBanner()
	{
		Play.Start(1, ("banner", DateTime.UtcNow.AddHours(-5).ToString()));
		Play.Click("bt_plus");
		Play.Click("Collect 50 Credits");
		Play.Log();
		Engine.Pause(true);
		string log = Play.Log();
		// The collected gift schedules notification 1 just under four hours ahead; notification 2
		// is not scheduled, and notification 8 is set 90 days out.
		Assert.Contains("[notification 1] in 03:59:5", log);
		Assert.DoesNotContain("[notification 2]", log);
		Assert.Contains("[notification 8] in 90.00:00:00", log);

		// With the banner time saved five hours back and its cached file deleted, the first resume
		// downloads and shows the banner, while the second resume below logs no download.
		File.Delete(Path.Combine(Application.temporaryCachePath, "banner.png"));
		Engine.Pause(false);
		Engine.Step(0.1f);
		Assert.Contains("[notification 1] cancelled", Play.Log());
		// The banner sprite takes its name from the downloaded texture, which is its address. It
		// is drawn at depth 1 and clicked by the end of that name.
		Assert.StartsWith("  [https://cross.zensavik.example/cross/banner.png] <button>", Engine.Show());
		Play.Click("banner.png");
		Assert.Contains("[open] https://cross.zensavik.example/cross/promo", Play.Log());
		Assert.Contains("\"CURRENT CREDITS\"", Engine.Show());
		Engine.Pause(false);
		Engine.Step(0.1f);
		Assert.DoesNotContain("[www]", Play.Log());
	}

	[Fact]
	public void StoreResultsTurnNoAdsOnOnlyWhenBoughtOrRestored()
	{
		Play.Start();
		Play.Call("ResultBuyItem", "faileIAP");
		Play.Call("ResultBuyItem", "cancelIAP");
		Play.Call("ResultRestoreItem", "com.midalio.tripleall.iap.other");
		// Failed, cancelled and other products leave isNoAD false; restoring the no-ads product
		// sets it, and it survives a restart.
		Assert.False(Play.Get<bool>("isNoAD"));
		Play.Call("ResultRestoreItem", "com.midalio.tripleall.iap.noad");
		Play.Restart();
		Assert.True(Play.Get<bool>("isNoAD"));
		Play.Click("bt_setting");
		Assert.DoesNotContain("[interstitial ad]", Play.Log());
	}
}
