/*
 * Sets up the slot game component and builds its free-credits popup. Start restores credits, bet,
 * spin count, the sound and ad flags and three reward deadlines from SecurityPlayerPrefs, adds
 * three audio sources and loads their clips, then creates five empty views under this transform
 * and builds the popup, main view and info view in that order. initFreeView draws a dimmed panel
 * with hourly, daily and video-ad reward buttons. Each button compares its saved deadline with one
 * shared snapshot of the current UTC ticks: if the deadline has passed it shows a collect label
 * and sets its flag; otherwise it shows a countdown and disables the button. The finished popup is
 * parked off screen to the left with isFreeView false.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;
using System.Collections.Generic;

[RequireComponent(typeof(GoogleMobileAdsScript))]
public partial class Game : MonoBehaviour {

	/// <summary>
	/// Design resolution of the screen: the popup's dim backdrop is exactly this size, and twice
	/// the width is how far left the popup is parked, -2 * 640 = -1280.
	/// </summary>
	const int W_WIDTH = 640;
	const int W_HEIGHT = 960;
	/// <summary>
	/// Number of reels; REEL gets this many rows, and each payline below names one row per reel, so
	/// each has exactly three entries.
	/// </summary>
	const int REEL_SIZE = 3;
	const int THEMES = 14;
	const int HOURLY_REWARD = 50;
	const int AD_REWARD = 30;
	/// <summary>
	/// Starting credit when no "Credit" value has been saved yet.
	/// </summary>
	const int CREDITS = 2500;
	const int DAILY_REWARD = 500;
	const string COMMON_FONT = "Fonts/common";
	const string NUMBER_FONT = "Fonts/number";
	const string PROJECT_NAME = "Triple Slots";
	const string REVIEW_URL_ANDROID = "market://details?id=com.midalio.tripleall";
	const string DEVELOPER_URL_ANDROID = "market://search?q=pub:midalio";

	// the rules of the current theme, set by SetTheme
	int MACHINE = 1;
	int PAYLINES = 1;
	int MAX_BET = 3;
	int MULTIPLE = 3;
	int LUCKY_BASE;
	int LUCKY_BONUS;
	/// <summary>
	/// Only the outer array of REEL_SIZE slots exists here; each inner reel array stays null until
	/// it is assigned.
	/// </summary>
	int[][] REEL = new int[REEL_SIZE][];
	int[] BONUS;
	// rows of each payline: 0 the stop before the centre, 1 the centre, 2 the stop after
	int[][] paylines = {
		new int[]{1,1,1}, new int[]{2,2,2}, new int[]{0,0,0}, new int[]{2,1,0}, new int[]{0,1,2},
		new int[]{2,1,2}, new int[]{0,1,0}, new int[]{1,2,1}, new int[]{1,0,1}
	};

	int _credit;
	int _bet;
	int _payline;
	int _theme;
	int _win;
	Types win_type_name;
	List<int[]> identicals = new List<int[]>();
	int spin_count;
	int lucky_timer;
	int bonus_index;
	bool isSpinning;
	bool isBonusAvailable;
	bool isBonusReadyToSpin;
	bool isRunLineEffect;
	bool isSound;
	bool isNoAD;
	bool isReview;
	bool isFreeView;
	bool isHourly;
	bool isDaily;
	bool isAdTimed;
	bool isBanner;
	string bannerLink;
	/// <summary>
	/// One snapshot of DateTime.UtcNow.Ticks taken while building the popup, so the hourly, daily
	/// and ad checks all compare against the same instant.
	/// </summary>
	long ticks;
	/// <summary>
	/// Reward deadlines: a reward can be collected once its deadline's Ticks are below the snapshot
	/// in ticks.
	/// </summary>
	DateTime hourly;
	DateTime daily;
	DateTime ad;

	// per machine
	int[][][] reel_item;
	int[][] reel_index;
	int[][] reel_adjust;
	Types[][] win_type;
	int[][][] win_position;
	int[] win_machine;
	int[] status_machine;
	int[][] status_reel;
	List<GameObject>[] paylineImages;

	// one achievement per win type, from super_triple__diamond (1) to red_white_blue (19)
	string[] achievementID = {
		"achievement_super_triple_diamond", "achievement_super_triple_bonus", "achievement_super_double",
		"achievement_superx10", "achievement_superx50", "achievement_superx100", "achievement_superx5",
		"achievement_superx4", "achievement_superx3", "achievement_superx2", "achievement_triple_seven_rwb",
		"achievement_triple_seven_red", "achievement_triple_seven_white", "achievement_triple_seven_blue",
		"achievement_triple_seven_any", "achievement_triple_wild", "achievement_triple_cherry",
		"achievement_triple_double", "achievement_red_white_blue"
	};

	GameObject mainView, gameView, infoView, freeView, bannerView;
	GameObject creditNumber_main, creditNumber_game, creditNumber_free, freeCredit_main, freeCredit_game;
	GameObject winNumber, betNumber, lineNumber, totalNumber, spin, payTable;
	/// <summary>
	/// Each reward button has a countdown Text and a collect Text on the same spot; exactly one of
	/// the pair is enabled at a time.
	/// </summary>
	Text hourlyText, hourlyGetText, dailyText, dailyGetText, adText, adWatchText;

	/// <summary>
	/// Only audioSource is switched by the sound setting in Start; reelSource and bonusSource are
	/// left enabled.
	/// </summary>
	AudioSource audioSource, reelSource, bonusSource;
	AudioClip buttonSound, creditSound, themeSound, slideSound, stopSound, adjustSound, loseSound, winSound;
	AudioClip bonusSound, bonusResultSound, bonusWinSound, bonusStopSound, bonusReelSound;
	AudioClip[] reelSound;

	/// <summary>
	/// Order matters: saved values must be loaded before any view is built, because the popup
	/// prints _credit and the deadlines.
	/// </summary>
	void Start () {
		// saved state; the deadlines default to now, so a new player can collect at once
		_credit = SecurityPlayerPrefs.GetInt ("Credit", CREDITS);
		_bet = SecurityPlayerPrefs.GetInt ("Bet", 1);
		spin_count = SecurityPlayerPrefs.GetInt ("SpinCount", 0);
		// Flags are saved as strings and read back with bool.Parse, so the default true.ToString()
		// gives "True"; a stored string that is not a boolean makes bool.Parse throw.
		isSound = bool.Parse (SecurityPlayerPrefs.GetString ("isSound", true.ToString ()));
		isNoAD = bool.Parse (SecurityPlayerPrefs.GetString ("isNoAD", false.ToString ()));
		isReview = bool.Parse (SecurityPlayerPrefs.GetString ("isReview", false.ToString ()));
		// Deadlines go through DateTime.ToString() and DateTime.Parse, which keep whole seconds
		// only, so any fraction of a second is lost; only Ticks are compared later, so the parsed
		// Kind does not matter.
		hourly = DateTime.Parse (SecurityPlayerPrefs.GetString ("hourly", DateTime.UtcNow.ToString ()));
		daily = DateTime.Parse (SecurityPlayerPrefs.GetString ("daily", DateTime.UtcNow.ToString ()));
		ad = DateTime.Parse (SecurityPlayerPrefs.GetString ("ad", DateTime.UtcNow.ToString ()));

		audioSource = gameObject.AddComponent<AudioSource> ();
		// Muting is done by disabling this one source rather than by skipping Play calls.
		audioSource.enabled = isSound;
		reelSource = gameObject.AddComponent<AudioSource> ();
		bonusSource = gameObject.AddComponent<AudioSource> ();
		buttonSound = Resources.Load<AudioClip> ("Sounds/button");
		creditSound = Resources.Load<AudioClip> ("Sounds/credit");
		themeSound = Resources.Load<AudioClip> ("Sounds/theme");
		slideSound = Resources.Load<AudioClip> ("Sounds/slide");
		stopSound = Resources.Load<AudioClip> ("Sounds/stop");
		adjustSound = Resources.Load<AudioClip> ("Sounds/adjust");
		loseSound = Resources.Load<AudioClip> ("Sounds/lose");
		winSound = Resources.Load<AudioClip> ("Sounds/win");
		bonusSound = Resources.Load<AudioClip> ("Sounds/bonus");
		bonusResultSound = Resources.Load<AudioClip> ("Sounds/bonus_result");
		bonusWinSound = Resources.Load<AudioClip> ("Sounds/bonus_win");
		bonusStopSound = Resources.Load<AudioClip> ("Sounds/bonus_stop");
		bonusReelSound = Resources.Load<AudioClip> ("Sounds/bonus_reel");
		// Two reel clips, taken by index 0 and 1.
		reelSound = new AudioClip[] { Resources.Load<AudioClip> ("Sounds/reel_1"), Resources.Load<AudioClip> ("Sounds/reel_2") };

		// the views, in drawing order, at the origin
		gameView = new GameObject ("GameView");
		mainView = new GameObject ("MainView");
		infoView = new GameObject ("InfoView");
		freeView = new GameObject ("FreeView");
		bannerView = new GameObject ("BannerView");
		foreach (GameObject view in new GameObject[] { gameView, mainView, infoView, freeView, bannerView }) {
			view.transform.SetParent (transform, false);
		}

		// initMainView reads the reward flags that initFreeView sets
		initFreeView ();
		initMainView ();
		initInfoView ();
	}

	/// <summary>
	/// Reports the sign-in result only through the log; it changes no game state.
	/// </summary>
	void HandleAuthenticated (bool success) {
		Debug.Log ("Sign-in " + (success ? "succeeded" : "failed"));
	}

	// init free view page.
	void initFreeView() {
		// background
		GameObject bg = new GameObject ();
		// Half-transparent black over the whole screen, so whatever sits behind the popup stays
		// visible but dimmed.
		bg.AddComponent<Image> ().canvasRenderer.SetColor (new Color (0f, 0f, 0f, 0.5f));
		var bg_rect = bg.GetComponent<RectTransform> ();
		// With the default centred anchors, these offsets give a 640 x 960 rect centred on the
		// parent, which covers the design screen.
		bg_rect.offsetMin = new Vector2 (-W_WIDTH / 2, -W_HEIGHT / 2);
		bg_rect.offsetMax = new Vector2 (W_WIDTH / 2, W_HEIGHT / 2);
		bg.transform.SetParent (freeView.transform, false);
		bg.transform.localPosition = new Vector3(0, 0, 0);

		// banner
		GameObject banner = new GameObject ();
		banner.AddComponent<Image> ().sprite = Resources.Load ("Images/popup_empty", typeof(Sprite)) as Sprite;
		banner.GetComponent<Image> ().type = Image.Type.Sliced;
		// The panel is 540 x 820; a sliced sprite keeps its borders unscaled while the middle
		// stretches.
		banner.GetComponent<RectTransform> ().offsetMax = new Vector2 (270f, 410f);
		banner.GetComponent<RectTransform> ().offsetMin = new Vector2 (-270f, -410f);
		banner.transform.SetParent (bg.transform, false);
		banner.transform.localPosition = Vector3.zero;

		// title
		GameObject button = new GameObject ();
		button.AddComponent<Image> ().sprite = Resources.Load ("Images/txt_free_credits", typeof(Sprite)) as Sprite;
		button.GetComponent<Image> ().SetNativeSize();
		button.AddComponent<Button> ().image = button.GetComponent<Image>();
		// The title is a button too and calls the same closeFreeCredits handler as the close
		// button, so tapping the heading also dismisses the popup.
		button.GetComponent<Button> ().onClick.AddListener (closeFreeCredits);
		button.transform.SetParent (bg.transform, false);
		// Reads the panel's rect after its offsets are set, so y = 820 / 2 = 410 puts the title on
		// the panel's top edge.
		button.transform.localPosition = new Vector3 (0, banner.GetComponent<RectTransform> ().rect.size.y / 2);

		// close
		button = new GameObject ();
		button.AddComponent<Image> ().sprite = Resources.Load ("Images/bt_close", typeof(Sprite)) as Sprite;
		button.GetComponent<Image> ().SetNativeSize();
		button.AddComponent<Button> ().image = button.GetComponent<Image>();
		button.GetComponent<Button> ().onClick.AddListener (closeFreeCredits);
		button.transform.SetParent (bg.transform, false);
		// Same rect: (540 / 2, 820 / 2) = (270, 410) puts the close button on the panel's
		// top-right corner.
		button.transform.localPosition = new Vector3 (banner.GetComponent<RectTransform> ().rect.size.x / 2, banner.GetComponent<RectTransform> ().rect.size.y / 2);

		// credit
		GameObject numberBG = new GameObject ();
		numberBG.AddComponent<Image> ().sprite = Resources.Load ("Images/number_bg", typeof(Sprite)) as Sprite;
		numberBG.GetComponent<Image> ().type = Image.Type.Sliced;
		numberBG.GetComponent<RectTransform> ().offsetMax = new Vector2 (126f, 28f);
		numberBG.GetComponent<RectTransform> ().offsetMin = new Vector2 (-126f, -28f);
		numberBG.transform.SetParent (banner.transform, false);
		numberBG.transform.localPosition = new Vector3 ( 0, 270f, 0);

		// credit number
		creditNumber_free = new GameObject ();
		creditNumber_free.AddComponent<Text> ().font = Resources.Load ( NUMBER_FONT, typeof(Font)) as Font;
		creditNumber_free.GetComponent<Text> ().text = string.Empty;
		creditNumber_free.GetComponent<Text> ().alignment = TextAnchor.MiddleRight;
		creditNumber_free.GetComponent<Text> ().color = Color.red;
		creditNumber_free.GetComponent<Text> ().fontSize = 45;
		// Unlike the static labels, this Text is kept in creditNumber_free so the credit shown
		// here can be changed after the popup is built; it starts at the loaded _credit.
		creditNumber_free.AddComponent<Number>().SetNumber( _credit );
		creditNumber_free.GetComponent<Number> ().SetAudio ("onPlaySound", creditSound);
		creditNumber_free.AddComponent<Outline> ().effectColor = new Color (150f / 255, 0, 0);
		creditNumber_free.GetComponent<RectTransform> ().offsetMax = new Vector2 (105f, 50f);
		creditNumber_free.GetComponent<RectTransform> ().offsetMin = new Vector2 (-105f, -50f);
		creditNumber_free.transform.SetParent (numberBG.transform, false);
		creditNumber_free.transform.localPosition = new Vector3 (0, 5f, 0);

		// current credits text
		GameObject t = new GameObject ();
		t.AddComponent<Text> ().font = Resources.Load ( COMMON_FONT, typeof(Font)) as Font;
		t.GetComponent<Text> ().text = "CURRENT CREDITS";
		t.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter;
		t.GetComponent<Text> ().fontSize = 25;
		t.GetComponent<Text> ().color = new Color (100f/255, 90f/255, 90f/255);
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (100f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-100f, -50f);
		t.transform.SetParent (numberBG.transform, false);
		// 42 units above the centre of the 56-high number box, so the caption sits just over it.
		t.transform.localPosition = new Vector3 (0, 42, 0);

		// long line
		numberBG = new GameObject ();
		numberBG.AddComponent<Image> ().sprite = Resources.Load ("Images/list_line", typeof(Sprite)) as Sprite;
		numberBG.GetComponent<Image> ().type = Image.Type.Sliced;
		numberBG.GetComponent<Image> ().color = new Color (0.85f, 0.85f, 0.85f);
		numberBG.GetComponent<RectTransform> ().offsetMax = new Vector2 (240f, 2f);
		numberBG.GetComponent<RectTransform> ().offsetMin = new Vector2 (-240f, -2f);
		numberBG.transform.SetParent (banner.transform, false);
		numberBG.transform.localPosition = new Vector3 ( 0, 210f, 0);

		// free credits text
		t = new GameObject ();
		t.AddComponent<Text> ().font = Resources.Load ( COMMON_FONT, typeof(Font)) as Font;
		t.GetComponent<Text> ().text = "Collect free " + HOURLY_REWARD + " CREDITS every 4 hours!";
		t.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter ;
		t.GetComponent<Text> ().fontSize = 30;
		t.GetComponent<Text> ().color = new Color (100f/255, 90f/255, 90f/255);
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (250f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250f, -50f);
		t.transform.SetParent (banner.transform, false);
		t.transform.localPosition = new Vector3 (0, 160, 0);

		// collect credits button
		button = new GameObject("HourlyObject");
		button.AddComponent<Image> ().sprite = Resources.Load ("Images/bt_blue", typeof(Sprite)) as Sprite;
		button.GetComponent<Image> ().type = Image.Type.Sliced;
		button.GetComponent<RectTransform> ().offsetMax = new Vector2 (158f, 30f);
		button.GetComponent<RectTransform> ().offsetMin = new Vector2 (-158f, -30f);
		button.AddComponent<Button> ().image = button.GetComponent<Image>();
		button.GetComponent<Button> ().onClick.AddListener (getHourly);
		// The position is set before SetParent with worldPositionStays false, which keeps local
		// values, so (0, 80) ends up relative to the panel.
		button.transform.localPosition = new Vector3 (0, 80, 0);
		button.transform.SetParent (banner.transform, false);

		// timer
		ticks = DateTime.UtcNow.Ticks;

		// timer text
		t = new GameObject ();
		hourlyText = t.AddComponent<Text> ();
		hourlyText.font = Resources.Load ( NUMBER_FONT, typeof(Font)) as Font;
		// For a span under a day, TimeSpan.ToString() gives hh:mm:ss followed by a fraction. For
		// example, 1 h 2 min 3.5 s becomes "01:02:03.5000000", and the first 8 characters are
		// "01:02:03". This text is shown only when the deadline has not passed, so the span is not
		// negative there.
		hourlyText.text = new TimeSpan( hourly.Ticks - ticks).ToString().Substring(0, 8);
		hourlyText.alignment = TextAnchor.MiddleCenter ;
		hourlyText.color = new Color (100f/255, 90f/255, 90f/255);
		hourlyText.fontSize = 40;
		t.AddComponent<Outline> ().effectColor = new Color (100f / 255, 90f / 255, 90f / 255, 0.3f);
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (200f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200f, -50f);
		t.transform.SetParent (button.transform, false);
		t.transform.localPosition = new Vector3 (0, 5, 0);

		// collect text
		t = new GameObject ();
		hourlyGetText = t.AddComponent<Text> ();
		hourlyGetText.font = Resources.Load ( COMMON_FONT, typeof(Font)) as Font;
		hourlyGetText.text = "Collect " + HOURLY_REWARD + " Credits";
		hourlyGetText.alignment = TextAnchor.MiddleCenter ;
		hourlyGetText.color = Color.white;
		hourlyGetText.fontSize = 35;
		t.AddComponent<Outline> ().effectColor = Color.black;
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (200f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200f, -50f);
		t.transform.SetParent (button.transform, false);
		t.transform.localPosition = new Vector3 (0, 0, 0);


		// The test is strict: a deadline exactly equal to the snapshot still counts as running.
		if( hourly.Ticks < ticks ){  // 此時間算完  可以取得免費金幣
			isHourly = true;
			hourlyText.enabled = false;
			hourlyGetText.enabled = true;
		}else{ // 還在算
			isHourly = false;
			hourlyText.enabled = true;
			hourlyGetText.enabled = false;
			// Only the countdown branch touches interactable; in the collect branch the Button
			// keeps its default interactable state.
			button.GetComponent<Button> ().interactable = false;
		}

		// free credits text
		t = new GameObject ();
		t.AddComponent<Text> ().font = Resources.Load ( COMMON_FONT, typeof(Font)) as Font;
		t.GetComponent<Text> ().text = "Collect free " + DAILY_REWARD + " CREDITS every day!";
		t.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter ;
		t.GetComponent<Text> ().fontSize = 30;
		t.GetComponent<Text> ().color = new Color (100f/255, 90f/255, 90f/255);
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (250f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-250f, -50f);
		t.transform.SetParent (banner.transform, false);
		t.transform.localPosition = new Vector3 (0, -20, 0);

		// activity daily button
		button = new GameObject("DailyObject");
		button.AddComponent<Image> ().sprite = Resources.Load ("Images/bt_blue", typeof(Sprite)) as Sprite;
		button.GetComponent<Image> ().type = Image.Type.Sliced;
		button.GetComponent<RectTransform> ().offsetMax = new Vector2 (158f, 30f);
		button.GetComponent<RectTransform> ().offsetMin = new Vector2 (-158f, -30f);
		button.AddComponent<Button> ().image = button.GetComponent<Image>();
		button.GetComponent<Button> ().onClick.AddListener (getDaily);
		// Placed as for the hourly button: set first, then kept as local (0, -100) under the
		// panel.
		button.transform.localPosition = new Vector3 (0, -100, 0);
		button.transform.SetParent (banner.transform, false);

		// timer text
		t = new GameObject ();
		dailyText = t.AddComponent<Text> ();
		dailyText.font = Resources.Load ( NUMBER_FONT, typeof(Font)) as Font;
		// Same hh:mm:ss formatting as the hourly countdown, measured against the same ticks
		// snapshot.
		dailyText.text = new TimeSpan( daily.Ticks-ticks).ToString().Substring(0, 8);
		dailyText.alignment = TextAnchor.MiddleCenter;
		dailyText.color = new Color (100f/255, 90f/255, 90f/255);
		dailyText.fontSize = 40;
		t.AddComponent<Outline> ().effectColor = new Color (100f / 255, 90f / 255, 90f / 255, 0.3f);
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (200f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200f, -50f);
		t.transform.SetParent (button.transform, false);
		t.transform.localPosition = new Vector3 (0, 5, 0);

		// collect text
		t = new GameObject ();
		dailyGetText = t.AddComponent<Text> ();
		dailyGetText.font = Resources.Load ( COMMON_FONT, typeof(Font)) as Font;
		dailyGetText.text = "Collect " + DAILY_REWARD + " Credits";
		dailyGetText.alignment = TextAnchor.MiddleCenter ;
		dailyGetText.color = Color.white;
		dailyGetText.fontSize = 35;
		t.AddComponent<Outline> ().effectColor = Color.black;
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (200f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200f, -50f);
		t.transform.SetParent (button.transform, false);
		t.transform.localPosition = new Vector3 (0, 0, 0);
		// Same rule as the hourly reward, with isDaily as the flag and the daily deadline.
		if( daily.Ticks < ticks ){  // 此時間算完  可以取得免費金幣
			isDaily = true;
			dailyText.enabled = false;
			dailyGetText.enabled = true;
		}else{ // 還在算
			isDaily = false;
			dailyText.enabled = true;
			dailyGetText.enabled = false;
			button.GetComponent<Button> ().interactable = false;
		}
		// free credits text
		t = new GameObject ();
		t.AddComponent<Text> ().font = Resources.Load ( COMMON_FONT, typeof(Font)) as Font;
		t.GetComponent<Text> ().text = "Watch a Video ad\nand get free " + AD_REWARD + " CREDITS!"; 
		t.GetComponent<Text> ().alignment = TextAnchor.MiddleCenter ;
		t.GetComponent<Text> ().fontSize = 30;
		t.GetComponent<Text> ().color = new Color (100f/255, 90f/255, 90f/255);
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (200f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200f, -50f);
		t.transform.SetParent (banner.transform, false);
		t.transform.localPosition = new Vector3 (0, -210, 0);

		// Video ad button
		button = new GameObject("RewardAds");
		button.AddComponent<Image> ().sprite = Resources.Load ("Images/bt_green", typeof(Sprite)) as Sprite;
		button.GetComponent<Image> ().type = Image.Type.Sliced;
		button.GetComponent<RectTransform> ().offsetMax = new Vector2 (158f, 30f);
		button.GetComponent<RectTransform> ().offsetMin = new Vector2 (-158f, -30f);
		button.AddComponent<Button> ().image = button.GetComponent<Image>();
		// The green ad button calls onRewardAds instead of a collect handler.
		button.GetComponent<Button> ().onClick.AddListener (onRewardAds);
		button.transform.localPosition = new Vector3 (0, -300, 0);
		button.transform.SetParent (banner.transform, false);

		// timer text
		t = new GameObject ();
		adText = t.AddComponent<Text> ();
		adText.font = Resources.Load ( COMMON_FONT, typeof(Font)) as Font;
		// Substring(3, 5) keeps only mm:ss, so the hours are dropped. For example,
		// "00:04:30.1234567" becomes "Next Ad in 04:30".
		adText.text = "Next Ad in " + new TimeSpan( ad.Ticks-ticks).ToString().Substring(3, 5);
		// Left-aligned in a 260-wide box, unlike the centred countdowns, so the "Next Ad in"
		// prefix stays fixed while the digits change.
		adText.alignment = TextAnchor.MiddleLeft;
		adText.color = new Color (100f / 255, 90f / 255, 90f / 255);
		adText.fontSize = 35;
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (130f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-130f, -50f);
		t.transform.SetParent (button.transform, false);
		t.transform.localPosition = new Vector3 (0, 5, 0);

		// collect text
		t = new GameObject ();
		adWatchText = t.AddComponent<Text> ();
		adWatchText.font = Resources.Load ( COMMON_FONT ,typeof(Font)) as Font;
		adWatchText.text = "WATCH AD & GET " + AD_REWARD;
		adWatchText.alignment = TextAnchor.MiddleCenter;
		adWatchText.color = Color.white;
		adWatchText.fontSize = 33;
		t.AddComponent<Outline> ().effectColor = Color.black;
		t.GetComponent<RectTransform> ().offsetMax = new Vector2 (200f, 50f);
		t.GetComponent<RectTransform> ().offsetMin = new Vector2 (-200f, -50f);
		t.transform.SetParent (button.transform, false);
		t.transform.localPosition = new Vector3 (0, 0, 0);
		// Unlike the other two reward buttons, this branch sets interactable explicitly in both
		// cases.
		if( ad.Ticks < ticks ){  // 此時間算完  可以取得免費金幣
			isAdTimed = true;
			adText.enabled = false;
			adWatchText.enabled = true;
			button.GetComponent<Button> ().interactable = true;
		}else{ // 還在算
			isAdTimed = false;
			adText.enabled = true;
			adWatchText.enabled = false;
			button.GetComponent<Button> ().interactable = false;
		}

		// free view 移到 window 外
		freeView.transform.localPosition = new Vector3(-2 * W_WIDTH, 0);
		// Records that the popup is currently hidden.
		isFreeView = false;
	}
}
