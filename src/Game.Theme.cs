/*
 * Sets up the slot machine for a chosen theme and routes the spin button. StartGame plays the
 * theme sound, rebuilds the configuration only when the requested theme differs from the stored
 * _theme, then shifts mainView. SetTheme resets the shared limits to defaults, loads the theme's
 * reel strips, multiplier and lucky values, then recreates every per-machine array and restores
 * each machine's saved reel indices before calling initGameView. _theme is written last, so the
 * comparison in StartGame keeps seeing the old theme until setup has finished.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

public partial class Game : MonoBehaviour {

	void StartGame(Themes theme) {
		Debug.Log("Theme:"+theme);
		playSound(themeSound, 1, 0);
		// Restarting the same theme skips SetTheme, so the arrays and reel positions already
		// loaded stay untouched.
		if (_theme != (int)theme) {
			SetTheme(theme);
		}

		// Runs on every start, whether or not the theme changed.
		mainView.transform.localPosition = new Vector3(2 * W_WIDTH, 0);
	}

	void SetTheme (Themes theme) {

		// Defaults applied before the branch; a theme that doesn't override them keeps these, e.g.
		// triple ends with MACHINE 1, PAYLINES 1 and MAX_BET 3.
		MACHINE = 1;
		PAYLINES = 1;
		MAX_BET = 3;
		MULTIPLE = 3;
		// Fallback "index|index|index" used when no position was saved for a machine; themes that
		// set it start elsewhere, e.g. tripledouble starts at 8, 14 and 0.
		string current_position = "0|0|0";

		if (theme == Themes.triple) {
			// Strips here alternate a nonzero value with 0 at every odd index, giving 15 pairs, 30
			// entries per reel.
			REEL[0] = new int[]{1,0,6,0,4,0,5,0,3,0,2,0,5,0,2,0,3,0,4,0,5,0,3,0,2,0,4,0,6,0};
			REEL[1] = new int[]{1,0,5,0,3,0,4,0,2,0,6,0,4,0,5,0,3,0,2,0,4,0,2,0,3,0,6,0,5,0};
			REEL[2] = new int[]{1,0,4,0,2,0,6,0,3,0,5,0,3,0,4,0,2,0,5,0,6,0,3,0,5,0,4,0,2,0};
			MULTIPLE = 3;
			LUCKY_BASE = 40;
			LUCKY_BONUS = 25;
		}
		else if (theme == Themes.deluxe) {
			REEL[0] = new int[]{1,0,6,0,41,0,50,0,32,0,2,0,52,0,2,0,31,0,40,0,51,0,30,0,2,0,42,0,6,0};
			REEL[1] = new int[]{1,0,52,0,30,0,41,0,2,0,6,0,40,0,51,0,32,0,2,0,42,0,2,0,31,0,6,0,50,0};
			REEL[2] = new int[]{1,0,41,0,2,0,6,0,30,0,51,0,40,0,32,0,2,0,52,0,6,0,31,0,50,0,42,0,2,0};
			MULTIPLE = 2;
			LUCKY_BASE = 30;
			LUCKY_BONUS = 30;
		}
		else if (theme == Themes.tripledouble) {
			REEL[0] = new int[]{1,0,6,0,7,0,5,0,2,0,7,0,3,0,8,0,6,0,7,0,5,0,4,0,6,0,8,0,4,0};
			REEL[1] = new int[]{1,0,7,0,5,0,6,0,8,0,6,0,7,0,2,0,4,0,6,0,3,0,5,0,8,0,7,0,4,0};
			REEL[2] = new int[]{1,0,6,0,5,0,7,0,8,0,5,0,6,0,4,0,7,0,8,0,5,0,7,0,6,0,4,0,3,0};
			MULTIPLE = 3;
			LUCKY_BASE = 35;
			LUCKY_BONUS = 30;
			current_position = "8|14|0";
		}
		else if (theme == Themes.rwb) {
			REEL[0] = new int[]{1,0,5,0,4,0,2,0,6,0,4,0,3,0,5,0,6,0,4,0,3,0,5,0,6,0,2,0,4,0,5,0};
			REEL[1] = new int[]{2,0,4,0,5,0,3,0,6,0,5,0,1,0,4,0,6,0,5,0,1,0,4,0,6,0,3,0,5,0,4,0};
			REEL[2] = new int[]{3,0,6,0,4,0,1,0,5,0,4,0,2,0,6,0,5,0,4,0,2,0,6,0,5,0,4,0,5,0,6,0};
			MULTIPLE = 2;
			LUCKY_BASE = 20;
			LUCKY_BONUS = 30;
		}
		else if (theme == Themes.x10) {
			REEL[0] = new int[]{1,0,6,0,40,0,50,0,30,0,2,0,50,0,2,0,30,0,40,0,50,0,30,0,2,0,40,0,6,0,30,0,6,0,40,0,2,0,50,0};
			REEL[1] = new int[]{1,0,50,0,30,0,40,0,2,0,6,0,40,0,50,0,30,0,2,0,40,0,2,0,30,0,6,0,50,0,2,0,40,0,50,0,6,0,30,0};
			REEL[2] = new int[]{1,0,40,0,2,0,6,0,30,0,50,0,30,0,40,0,2,0,50,0,6,0,30,0,50,0,40,0,2,0,50,0,2,0,6,0,30,0,40,0};
			MULTIPLE = 10;
			LUCKY_BASE = 30;
			LUCKY_BONUS = 30;
		}
		else if (theme == Themes.x50) {
			REEL[0] = new int[]{2,0,6,0,7,0,5,0,8,0,7,0,3,0,5,0,4,0,6,0,7,0,5,0,3,0,6,0,4,0,7,0,5,0,6,0,7,0};
			REEL[1] = new int[]{2,0,7,0,5,0,6,0,8,0,6,0,4,0,7,0,3,0,5,0,6,0,7,0,3,0,5,0,4,0,6,0,7,0,5,0,6,0};
			REEL[2] = new int[]{2,0,6,0,5,0,7,0,1,0,5,0,3,0,6,0,4,0,7,0,8,0,6,0,4,0,7,0,3,0,5,0,6,0,7,0,5,0};
			MULTIPLE = 50;
			MAX_BET = 2;
			LUCKY_BASE = 35;
			LUCKY_BONUS = 35;
			current_position = "0|0|8";
		}
		else if (theme == Themes.x100) {
			REEL[0] = new int[]{2,0,6,0,7,0,5,0,8,0,7,0,3,0,5,0,4,0,6,0,7,0,5,0,3,0,6,0,4,0,7,0,5,0,6,0,7,0};
			REEL[1] = new int[]{2,0,7,0,5,0,6,0,8,0,6,0,4,0,7,0,3,0,5,0,6,0,7,0,3,0,5,0,4,0,6,0,7,0,5,0,6,0};
			REEL[2] = new int[]{2,0,6,0,5,0,7,0,1,0,5,0,3,0,6,0,4,0,7,0,8,0,6,0,4,0,7,0,3,0,5,0,6,0,7,0,5,0};
			MULTIPLE = 100;
			MAX_BET = 2;
			LUCKY_BASE = 30;
			LUCKY_BONUS = 30;
			current_position = "0|0|8";
		}

		else if (theme == Themes.triple9) {
			REEL[0] = new int[]{1,0,4,0,5,0,3,0,2,0,5,0,2,0,3,0,4,0,5,0,3,0,2,0,4,0};
			REEL[1] = new int[]{1,0,5,0,3,0,4,0,2,0,4,0,5,0,3,0,2,0,4,0,2,0,3,0,5,0};
			REEL[2] = new int[]{1,0,4,0,2,0,3,0,5,0,3,0,4,0,2,0,5,0,3,0,5,0,4,0,2,0};
			MULTIPLE = 3;
			PAYLINES = 9;
			MAX_BET = 1;
			LUCKY_BASE = 35;
			LUCKY_BONUS = 30;
		}
		else if (theme == Themes.bigbonus) {
			REEL[0] = new int[]{1,0,4,0,2,0,7,0,6,0,3,0,5,0,4,0,7,0,6,0,3,0,5,0,4,0,2,0,6,0,5,0};
			REEL[1] = new int[]{1,0,3,0,5,0,6,0,2,0,4,0,7,0,5,0,6,0,2,0,4,0,3,0,5,0,6,0,4,0,7,0};
			REEL[2] = new int[]{1,0,6,0,4,0,2,0,5,0,3,0,6,0,7,0,4,0,5,0,3,0,6,0,7,0,4,0,2,0,5,0};
			// Only this branch assigns BONUS; other themes leave it as it already was.
			BONUS = new int[]{4,8,3,6,2,10,5};
			MULTIPLE = 3;
			MAX_BET = 2;
			LUCKY_BASE = 5;
			LUCKY_BONUS = 50;
		}
		else if (theme == Themes.x2345) {
			REEL[0] = new int[]{5,0,6,0,7,0,9,0,8,0,4,0,9,0,8,0,7,0,9,0,8,0};
			// Unlike the other strips, this one has adjacent nonzero runs (2,3 and 3,2,1), so the
			// zero-every-other-index pattern doesn't hold.
			REEL[1] = new int[]{5,0,9,0,2,3,4,0,8,0,7,0,3,2,1,0,9,0,6,0,7,0,8,0};
			REEL[2] = new int[]{5,0,7,0,4,0,8,0,9,0,6,0,8,0,7,0,8,0,6,0,9,0};
			MULTIPLE = 3;
			PAYLINES = 9;
			MAX_BET = 10;
			LUCKY_BASE = 10;
			LUCKY_BONUS = 20;
			current_position = "10|13|4";
		}
		else if (theme == Themes.triplex2) {
			REEL[0] = new int[]{1,0,6,0,4,0,5,0,3,0,2,0,5,0,2,0,3,0,4,0,5,0,3,0,2,0,4,0,6,0};
			REEL[1] = new int[]{1,0,5,0,3,0,4,0,2,0,6,0,4,0,5,0,3,0,2,0,4,0,2,0,3,0,6,0,5,0};
			REEL[2] = new int[]{1,0,4,0,2,0,6,0,3,0,5,0,3,0,4,0,2,0,5,0,6,0,3,0,5,0,4,0,2,0};
			MULTIPLE = 3;
			// MACHINE 2 makes the loop below build two independent sets of reel and win state, all
			// using the same REEL strips.
			MACHINE = 2;
			LUCKY_BASE = 35;
			LUCKY_BONUS = 30;
			current_position = "10|0|4";
		}
		else if (theme == Themes.triplex4) {
			REEL[0] = new int[]{1,0,6,0,4,0,5,0,3,0,2,0,5,0,2,0,3,0,4,0,5,0,3,0,2,0,4,0,6,0};
			REEL[1] = new int[]{1,0,5,0,3,0,4,0,2,0,6,0,4,0,5,0,3,0,2,0,4,0,2,0,3,0,6,0,5,0};
			REEL[2] = new int[]{1,0,4,0,2,0,6,0,3,0,5,0,3,0,4,0,2,0,5,0,6,0,3,0,5,0,4,0,2,0};
			MULTIPLE = 3;
			MACHINE = 4;
			LUCKY_BASE = 35;
			LUCKY_BONUS = 30;
			current_position = "10|0|4";
		}
		else if (theme == Themes.triplex6) {
			REEL[0] = new int[]{1,0,6,0,4,0,5,0,3,0,2,0,5,0,2,0,3,0,4,0,5,0,3,0,2,0,4,0,6,0};
			REEL[1] = new int[]{1,0,5,0,3,0,4,0,2,0,6,0,4,0,5,0,3,0,2,0,4,0,2,0,3,0,6,0,5,0};
			REEL[2] = new int[]{1,0,4,0,2,0,6,0,3,0,5,0,3,0,4,0,2,0,5,0,6,0,3,0,5,0,4,0,2,0};
			MULTIPLE = 3;
			MACHINE = 6;
			LUCKY_BASE = 35;
			LUCKY_BONUS = 30;
			current_position = "10|0|4";
		}
		else if (theme == Themes.wildcherry) {
			REEL[0] = new int[]{1,0,4,0,5,0,3,0,2,0,5,0,2,0,3,0,4,0,5,0,3,0,2,0,4,0};
			REEL[1] = new int[]{1,0,5,0,3,0,4,0,2,0,4,0,5,0,3,0,2,0,4,0,2,0,3,0,5,0};
			REEL[2] = new int[]{1,0,4,0,2,0,3,0,5,0,3,0,4,0,2,0,5,0,3,0,5,0,4,0,2,0};
			MULTIPLE = 2;
			LUCKY_BASE = 30;
			LUCKY_BONUS = 30;
		}

		// Each per-machine array is replaced with a new one of outer length MACHINE, discarding
		// state from the previous theme.
		reel_item = new int[MACHINE][][];
		reel_index = new int[MACHINE][];
		reel_adjust = new int[MACHINE][];
		win_type = new Types[MACHINE][];
		win_position = new int[MACHINE][][];
		win_machine = new int[MACHINE];
		status_machine = new int[MACHINE];
		status_reel = new int[MACHINE][];
		paylineImages = new List<GameObject>[MACHINE];

		for (int k = 0; k < MACHINE; k++) {
			// Only the outer REEL_SIZE slots are created; the inner arrays stay null here.
			reel_item[k] = new int[REEL_SIZE][];

			// Positions are stored per theme number and per machine, with 1-based keys such as
			// "Reel" + (int)theme + "_1", as updateResult saves them.
			string[] saved = SecurityPlayerPrefs.GetString("Reel"+(int)theme+"_"+(k+1), current_position).Split('|');

			reel_index[k] = new int[REEL_SIZE];
			// Just the first three parts are read; a part that isn't an integer makes int.Parse
			// throw, and fewer than three parts throws IndexOutOfRangeException.
			reel_index[k][0] = int.Parse(saved[0]);
			reel_index[k][1] = int.Parse(saved[1]);
			reel_index[k][2] = int.Parse(saved[2]);

			reel_adjust[k] = new int[REEL_SIZE];
			status_reel[k] = new int[REEL_SIZE];
			// Sized by PAYLINES, so triple9 and x2345 get 9 win slots per machine while other
			// themes get 1; win_position entries stay null.
			win_type[k] = new Types[PAYLINES];
			win_position[k] = new int[PAYLINES][];
			paylineImages[k] = new List<GameObject>();
		}

		// Clamps the current bet, e.g. a bet of 3 becomes 2 when switching to x50 or x100; a bet
		// already within MAX_BET is kept.
		_bet = Mathf.Min (_bet,MAX_BET);
		// The selected payline count is reset to every payline of the new theme.
		_payline = PAYLINES;
		initGameView(theme);

		// Assigned after initGameView, so during that call _theme still holds the previous theme's
		// number.
		_theme = (int)theme;
	}

	void onSpin() {
		// A pending bonus spin takes priority over starting a normal spin.
		if (this.isBonusReadyToSpin)
		{
			this.onBonusSpin();
		}
		else
		{
			startSpin();
		}
	}
}
