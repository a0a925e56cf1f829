/*
 * Runs one paid spin across every machine. It charges the bet, picks each machine's three reel
 * stop indices with theme-specific weighted randomness, and reads the visible symbols through
 * GetItem. It then applies theme-specific corrections and reads win_machine[m] after calling
 * GetWin(m). Machines sharing first-payline symbols have their wins multiplied by the group size,
 * the total goes into _win, and spinReels is called. GetItem must run after each change to
 * reel_index, because the deluxe checks and GetWin read the reel_item and reel_adjust values it
 * fills in.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public partial class Game : MonoBehaviour
{
	void startSpin()
	{
		// isSpinning is set only after the bet is charged, so this guard stops a second press from
		// charging or re-rolling a spin that is already under way.
		if(isSpinning == true) return;
		
		if(isSound == true)
		{
			bonusSource.Stop();
			audioSource.Stop();
		}
		playSound(buttonSound, 1f, 0f);		

		if(payTable)
		{
			payTable.GetComponent<Image>().enabled = false;
		}

		// The player must afford the bet on every machine and every chosen payline. The extra
		// credit > 0 test stops a zero bet from spinning on an empty balance.
		if(_credit >= _bet * MACHINE * _payline && _credit > 0)
		{
			isSpinning = true;
			isBonusAvailable = false;
			// A stored count of 0 marks the first spin, which always starts a lucky streak in the
			// check below.
			spin_count = SecurityPlayerPrefs.GetInt("SpinCount", 0);
			_credit -= _bet * _payline * MACHINE;

			_win = 0;
			win_type_name = Types.none;
			identicals.Clear();

			creditNumber_main.GetComponent<Number>().SetNumber(_credit);
			creditNumber_game.GetComponent<Number>().SetNumber(_credit);
			// The format shows 0 as "0" and 12345 as "12,345".
			winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}", _win);
			
			if(_theme == (int)Themes.bigbonus)
			{
				GameObject bonusCover = GameObject.Find("BonusCover");
				bonusCover.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 0.7f);
				GameObject bonusFrame = GameObject.Find("BonusFrame");
				if(bonusFrame != null)
				{
					bonusFrame.GetComponent<SpriteAnimation>().Stop(false);
				}
			}

			// A new lucky streak can start only after the previous one has run out.
			if(lucky_timer <= 0)
			{
				// A streak starts on the first spin, when credit is below ten full bets on all
				// PAYLINES, or by tiered chance. The chances are 20% under 1000 credits with fewer
				// than 50 spins, 0.5% under 1000, 0.4% from 1000 to 4999 and 0.3% at 5000 or more.
				// Random.Range(5, 10) excludes 10, so a streak lasts 5 to 9 spins.
				if(spin_count == 0 || _credit < _bet * MACHINE * PAYLINES * 10 || (_credit < 1000 && spin_count < 50 && Random.Range(0, 100) < 20) || (_credit < 1000 && Random.Range(0, 1000) < 5) || (_credit >= 1000 && _credit < 5000 && Random.Range(0, 1000) < 4) || (_credit >= 5000 && Random.Range(0, 1000) < 3))
				{
					lucky_timer = Random.Range(5, 10);
				}
			}
			
			// LUCKY_CHANCE is a percent threshold tested against Random.Range(0, 100). The streak
			// boost applies once per spin while the timer counts down.
			int LUCKY_CHANCE = LUCKY_BASE;
			if(lucky_timer > 0)
			{
				LUCKY_CHANCE += LUCKY_BONUS;
				lucky_timer--;
			}

			for(int m = 0; m < MACHINE; m++)
			{
			
			// Uniform picks over the whole strip. Themes not matched below, such as x10, keep
			// these.
			reel_index[m][0] = Random.Range(0, REEL[0].Length);
			reel_index[m][1] = Random.Range(0, REEL[1].Length);
			reel_index[m][2] = Random.Range(0, REEL[2].Length);

			if(_theme == (int)Themes.triple || _theme == (int)Themes.deluxe)
			{
				// A lucky roll may land anywhere. Otherwise Random.Range(2, Length - 1) excludes
				// indices 0, 1 and the last; for a strip of 20 that leaves 2 to 18.
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][0] = Random.Range(0, REEL[0].Length);
				else 					reel_index[m][0] = Random.Range(2, REEL[0].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][1] = Random.Range(0, REEL[1].Length);
				else 					reel_index[m][1] = Random.Range(2, REEL[1].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][2] = Random.Range(0, REEL[2].Length);
				else 					reel_index[m][2] = Random.Range(2, REEL[2].Length - 1);
			}
			else if(_theme == (int)Themes.tripledouble)
			{
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][0] = Random.Range(0, REEL[0].Length);
				else 					reel_index[m][0] = Random.Range(2, REEL[0].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][1] = Random.Range(0, REEL[1].Length);
				else 					reel_index[m][1] = Random.Range(2, REEL[1].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][2] = Random.Range(0, REEL[2].Length);
				else 					reel_index[m][2] = Random.Range(2, REEL[2].Length - 1);
			}
			else if(_theme == (int)Themes.rwb)
			{
				if(Random.Range(0, 100) < LUCKY_CHANCE) {
					reel_index[m][0] = Random.Range(0, REEL[0].Length);
					// A quarter of lucky picks are rounded down to an even index, for example 7
					// becomes 6.
					if(Random.Range(0, 100) < 25) reel_index[m][0] = reel_index[m][0] / 2 * 2;
				}
				else 					reel_index[m][0] = Random.Range(2, REEL[0].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) {
					reel_index[m][1] = Random.Range(0, REEL[1].Length);
					if(Random.Range(0, 100) < 25) reel_index[m][1] = reel_index[m][1] / 2 * 2;
				}
				else 					reel_index[m][1] = Random.Range(2, REEL[1].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) {
					reel_index[m][2] = Random.Range(0, REEL[2].Length);
					if(Random.Range(0, 100) < 25) reel_index[m][2] = reel_index[m][2] / 2 * 2;
				}
				else 					reel_index[m][2] = Random.Range(2, REEL[2].Length - 1);
			}
			else if(_theme == (int)Themes.x50)
			{
				if(Random.Range(0, 100) < LUCKY_CHANCE) {
					reel_index[m][0] = Random.Range(0, REEL[0].Length);
					if(Random.Range(0, 100) < 25) reel_index[m][0] = reel_index[m][0] / 2 * 2;
				}
				else {
					// This yields 0 to Length - 2, and values above 7 shift up by one. Index 8 is
					// therefore never chosen, while the last index stays reachable; for length 12,
					// 8..10 become 9..11.
					reel_index[m][0] = Random.Range(0, REEL[0].Length - 1);
					if(reel_index[m][0] > 7) reel_index[m][0] += 1;
				}
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) {
					reel_index[m][1] = Random.Range(0, REEL[1].Length);
					if(Random.Range(0, 100) < 25) reel_index[m][1] = reel_index[m][1] / 2 * 2;
				}
				else {
					reel_index[m][1] = Random.Range(0, REEL[1].Length - 1);
					if(reel_index[m][1] > 7) reel_index[m][1] += 1;
				}
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) {
					reel_index[m][2] = Random.Range(0, REEL[2].Length);
					if(Random.Range(0, 100) < 25) reel_index[m][2] = reel_index[m][2] / 2 * 2;
				}
				else {
					reel_index[m][2] = Random.Range(0, REEL[2].Length - 1);
					if(reel_index[m][2] > 7) reel_index[m][2] += 1;
				}
			}
			else if(_theme == (int)Themes.x100)
			{
				if(Random.Range(0, 100) < LUCKY_CHANCE) {
					reel_index[m][0] = Random.Range(0, REEL[0].Length);
					// x100 rounds lucky picks to even only 15% of the time, against 25% for x50.
					if(Random.Range(0, 100) < 15) reel_index[m][0] = reel_index[m][0] / 2 * 2;
				}
				else {
					reel_index[m][0] = Random.Range(0, REEL[0].Length - 1);
					if(reel_index[m][0] > 7) reel_index[m][0] += 1;
				}

				if(Random.Range(0, 100) < LUCKY_CHANCE) {
					reel_index[m][1] = Random.Range(0, REEL[1].Length);
					if(Random.Range(0, 100) < 15) reel_index[m][1] = reel_index[m][1] / 2 * 2;
				}
				else {
					reel_index[m][1] = Random.Range(0, REEL[1].Length - 1);
					if(reel_index[m][1] > 7) reel_index[m][1] += 1;
				}

				if(Random.Range(0, 100) < LUCKY_CHANCE) {
					reel_index[m][2] = Random.Range(0, REEL[2].Length);
					if(Random.Range(0, 100) < 15) reel_index[m][2] = reel_index[m][2] / 2 * 2;
				}
				else {
					reel_index[m][2] = Random.Range(0, REEL[2].Length - 1);
					if(reel_index[m][2] > 7) reel_index[m][2] += 1;
				}
			}
			else if(_theme == (int)Themes.triple9)
			{
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][0] = Random.Range(0, REEL[0].Length);
				else 					reel_index[m][0] = Random.Range(2, REEL[0].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][1] = Random.Range(0, REEL[1].Length);
				else 					reel_index[m][1] = Random.Range(2, REEL[1].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][2] = Random.Range(0, REEL[2].Length);
				else {
					reel_index[m][2] = Random.Range(2, REEL[2].Length - 1);
					if(LUCKY_CHANCE < 50) {
						if(Random.Range(0, 100) < 5) {
							// Adding (r2 - r0 + 1) % 2 gives reel 2 the opposite parity to reel 0,
							// and C#'s negative remainder keeps this true. Example: r0 4, r2 6
							// gives 7; r0 4, r2 5 stays 5.
							reel_index[m][2] = (reel_index[m][2] + (reel_index[m][2] - reel_index[m][0] + 1) % 2) % REEL[2].Length;
						}
					}
				}
			}
			else if(_theme == (int)Themes.bigbonus)
			{
				// On the theme's first spin, exactly one reel gets index 0. Reel 0 draws from
				// {0,2,6,8,10,12} and reel 1 from {4,6,10,12}, or also 0 when reel 0 is nonzero.
				// Reel 2 draws from {2,4,8,10} when an earlier reel is 0, and is 0 otherwise.
				if(SecurityPlayerPrefs.GetInt("SpinCount" + _theme, 0) == 0)
				{
					reel_index[m][0] = Random.Range(0, 6) * 2;
					if(reel_index[m][0] >= 4) reel_index[m][0] += 2;
					if(reel_index[m][0] == 0) reel_index[m][1] = Random.Range(1, 5) * 2;
					else reel_index[m][1] = Random.Range(0, 5) * 2;
					if(reel_index[m][1] >= 2) reel_index[m][1] += 2;
					if(reel_index[m][1] >= 8) reel_index[m][1] += 2;
					if(reel_index[m][0] == 0 || reel_index[m][1] == 0) reel_index[m][2] = Random.Range(1, 5) * 2;
					else reel_index[m][2] = 0;
					if(reel_index[m][2] >= 6) reel_index[m][2] += 2;
				}
				else
				{
					if(Random.Range(0, 100) < LUCKY_CHANCE) {
						// Lucky picks are even indices from 0 to Length - 2.
						reel_index[m][0] = Random.Range(0, REEL[0].Length / 2) * 2;
					} else {
						reel_index[m][0] = Random.Range(0, REEL[0].Length);
						// An unlucky 0 is re-drawn once, which lowers the odds of 0 without ruling
						// it out.
						if(reel_index[m][0] == 0) reel_index[m][0] = Random.Range(0, REEL[0].Length);
					}
					
					if(Random.Range(0, 100) < LUCKY_CHANCE) {
						reel_index[m][1] = Random.Range(0, REEL[1].Length / 2) * 2;
						// A lucky even pick is re-drawn once when neither this reel nor reel 0
						// landed on 0.
						if(reel_index[m][1] != 0 && reel_index[m][0] != 0)
							reel_index[m][1] = Random.Range(0, REEL[1].Length / 2) * 2;
					} else {
						reel_index[m][1] = Random.Range(0, REEL[1].Length);
						if(reel_index[m][1] == 0) reel_index[m][1] = Random.Range(0, REEL[1].Length);
					}

					if(Random.Range(0, 100) < LUCKY_CHANCE) {
						reel_index[m][2] = Random.Range(0, REEL[2].Length / 2) * 2;
						if(reel_index[m][2] != 0 && reel_index[m][1] != 0 && reel_index[m][0] != 0)
							reel_index[m][2] = Random.Range(0, REEL[2].Length / 2) * 2;
					} else {
						reel_index[m][2] = Random.Range(0, REEL[2].Length);
					}
				}
					// A multiplier above 5 gets one re-draw, which makes high multipliers rarer.
					// Because this runs per machine, the last machine's draw is the value left in
					// MULTIPLE.
					bonus_index = Random.Range(0, BONUS.Length);
					if(BONUS[bonus_index] > 5) {
						bonus_index = Random.Range(0, BONUS.Length);
					}
					MULTIPLE = BONUS[bonus_index];
			}
			else if(_theme == (int)Themes.x2345)
			{
				// Reels 0 and 2 get double the lucky chance on this theme.
				if(Random.Range(0, 100) < LUCKY_CHANCE * 2) reel_index[m][0] = Random.Range(0, REEL[0].Length);
				else {
					// Values 0..Length - 4 that are above 8 shift by 3, so indices 9 to 11 are
					// skipped on unlucky picks.
					reel_index[m][0] = Random.Range(0, REEL[0].Length - 3);
					if(reel_index[m][0] > 8) reel_index[m][0] += 3;
				}
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][1] = Random.Range(0, REEL[1].Length);
				else {
					// Two shifts skip indices 4 to 6 and 12 to 14. For length 20, 0..13 maps to
					// 0-3, 7-11 and 15-19.
					reel_index[m][1] = Random.Range(0, REEL[1].Length - 6);
					if(reel_index[m][1] > 3) reel_index[m][1] += 3;
					if(reel_index[m][1] > 11) reel_index[m][1] += 3;
				}
				
				if(Random.Range(0, 100) < LUCKY_CHANCE * 2) reel_index[m][2] = Random.Range(0, REEL[2].Length);
				else {
					// Shifting values above 2 by 3 skips indices 3 to 5.
					reel_index[m][2] = Random.Range(0, REEL[2].Length - 3);
					if(reel_index[m][2] > 2) reel_index[m][2] += 3;
					if(Random.Range(0, 100) < 70) {
						// 70% of unlucky picks get the parity nudge used for triple9. Here
						// Mathf.Abs keeps the remainder non-negative.
						reel_index[m][2] = (reel_index[m][2] + Mathf.Abs(reel_index[m][2] - reel_index[m][0] + 1) % 2) % REEL[2].Length;
					}
				}
			}
			else if(_theme == (int)Themes.triplex2 || _theme == (int)Themes.triplex4 || _theme == (int)Themes.triplex6)
			{
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][0] = Random.Range(0, REEL[0].Length);
				else 					reel_index[m][0] = Random.Range(2, REEL[0].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][1] = Random.Range(0, REEL[1].Length);
				else 					reel_index[m][1] = Random.Range(2, REEL[1].Length - 1);
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][2] = Random.Range(0, REEL[2].Length);
				else 					reel_index[m][2] = Random.Range(2, REEL[2].Length - 1);
			}
			else if(_theme == (int)Themes.wildcherry)
			{
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][0] = Random.Range(0, REEL[0].Length);
				else {
					// Unlucky picks always exclude index 0. In 40% of them, a trim of 1 also
					// excludes index 1 and the last index.
					int trim = Random.Range(0, 100) < 40 ? 1 : 0;
					reel_index[m][0] = Random.Range(1 + trim, REEL[0].Length - trim);
				}
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][1] = Random.Range(0, REEL[1].Length);
				else {
					int trim = Random.Range(0, 100) < 40 ? 1 : 0;
					reel_index[m][1] = Random.Range(1 + trim, REEL[1].Length - trim);
				}
				
				if(Random.Range(0, 100) < LUCKY_CHANCE) reel_index[m][2] = Random.Range(0, REEL[2].Length);
				else {
					int trim = Random.Range(0, 100) < 40 ? 1 : 0;
					reel_index[m][2] = Random.Range(1 + trim, REEL[2].Length - trim);
				}
			}
			
			for(int i = 0; i < REEL_SIZE; i++)
			{
				// This fills reel_item and reel_adjust, which the deluxe checks, GetWin and the
				// grouping below all read.
				GetItem(m, i);
			}

			if(_theme == (int)Themes.deluxe)
			{
				// dollar reels
				if(reel_item[m][0][1 - reel_adjust[m][0]] > 10 && reel_item[m][1][1 - reel_adjust[m][1]] > 10 && reel_item[m][2][1 - reel_adjust[m][2]] > 10)
				{
					// With chance 100 - LUCKY_CHANCE percent, one random reel is moved to break
					// the all-dollar line.
					if(Random.Range(0, 100) < 100 - LUCKY_CHANCE)
					{
						int reel = Random.Range(0, REEL_SIZE);
						Debug.Log("Change " + (reel + 1) + "th reel");
						// With no adjustment, the reel moves +1 when the centre item ends in 1 and
						// -1 otherwise; with an adjustment, it moves by -2 × reel_adjust.
						reel_index[m][reel] += reel_adjust[m][reel] == 0 ? (reel_item[m][reel][1 - reel_adjust[m][reel]] % 10 == 1 ? 1 : -1) : (-2 * reel_adjust[m][reel]);
						// Adding the length wraps negative indices, for example -1 on a strip of
						// 22 becomes 21.
						reel_index[m][reel] = (reel_index[m][reel] + REEL[reel].Length) % REEL[reel].Length;
						// GetItem then recomputes reel_adjust for the new position.
						reel_adjust[m][reel] = 0;
						GetItem(m, reel);
					}
				}
				
				// jokers
				if(reel_item[m][0][1] == 2 && reel_item[m][1][1] == 2 && reel_item[m][2][1] == 2)
				{
					// When every centre item is 2, the same chance advances one random reel by a
					// single stop.
					if(Random.Range(0, 100) < 100 - LUCKY_CHANCE)
					{
						int reel = Random.Range(0, REEL_SIZE);
						Debug.Log("Change " + (reel + 1) + "th reel");
						reel_index[m][reel] = (reel_index[m][reel] + 1) % REEL[reel].Length;
						GetItem(m, reel);
					}
				}
			}
			
			GetWin(m);
			
			if(_theme == (int)Themes.x10)
			{
				if(win_machine[m] > 0)
				{
					if(reel_index[m][0] == 0 || reel_index[m][1] == 0 || reel_index[m][2] == 0)
					{
						// For a winning x10 machine with a reel at index 0, those reels are
						// re-drawn with chance 100 - 0.75 × LUCKY_CHANCE percent, and the win is
						// recomputed. LUCKY_CHANCE 20 gives 85%.
						if(Random.Range(0, 100) < (100 - LUCKY_CHANCE * 0.75f))
						{
							for(int i = 0; i < REEL_SIZE; i++)
							{
								if(reel_index[m][i] == 0)
								{
									reel_index[m][i] = Random.Range(0, REEL[i].Length);
									GetItem(m, i);
								}
							}
							GetWin(m);
						}
					}
				}
			}

			if(_theme == (int)Themes.bigbonus && win_type[m][0] != Types.none && win_type[m][0] != Types.super_triple__bonus)
			{
				// bigbonus offers the bonus only when a win other than the bonus win has item 1 on
				// the first payline.
				if(reel_item[m][0][paylines[0][0]] == 1 || reel_item[m][1][paylines[0][1]] == 1 || reel_item[m][2][paylines[0][2]] == 1)
				{
					// The bonus needs a non-bonus win and at least one item 1 on the first
					// payline.
					isBonusAvailable = true;
				}
			}

			if(MACHINE > 1 && win_machine[m] > 0)
			{
				// Each winning machine starts as its own one-element group.
				identicals.Add(new int[]{m});
			}

			}

			// group machine numbers that have same values
			if(MACHINE > 1)
			{
				int i = 1;
				// Each group is compared by the first-payline symbols of its first machine against
				// every earlier group. A match merges it into the earlier group and the same i is
				// re-checked; reaching j == i moves on to the next group.
				while(i < identicals.Count)
				{
					for(int j = 0;j <= i;j ++)
					{
						if(i == j)
						{
							i ++;
							break;
						}
						
						int mach_j = identicals[j][0];
						int mach_i = identicals[i][0];
						int[] list1 = {reel_item[mach_j][0][paylines[0][0]], reel_item[mach_j][1][paylines[0][1]], reel_item[mach_j][2][paylines[0][2]]};
						int[] list2 = {reel_item[mach_i][0][paylines[0][0]], reel_item[mach_i][1][paylines[0][1]], reel_item[mach_i][2][paylines[0][2]]};
						if(list2.SequenceEqual(list1))
						{
							identicals[j] = identicals[j].Concat(identicals[i]).ToArray();
							identicals.Remove(identicals[i]);
							break;
						}
					}
				}

				i = 0;
				while(i < identicals.Count)
				{
					// Single-machine groups are dropped without advancing i, since removal shifts
					// the next group into position i.
					if(identicals[i].Length < 2) identicals.Remove(identicals[i]);
					else
					{
						for(int j = 0;j < identicals[i].Length;j ++)
						{
							// Each machine's win is multiplied by its group size. Three matching
							// machines winning 10 each become 30 each, 90 in all.
							win_machine[identicals[i][j]] *= identicals[i].Length;
							Debug.Log("Machine #" + identicals[i][j] + " Win = " + win_machine[identicals[i][j]]);
						}
						i ++;
					}
				}
			}

			// The total is summed only after the group multipliers have been applied.
			_win = 0;
			for(int m = 0; m < MACHINE; m++)
			{
				_win += win_machine[m];
			}

			spinReels();
		}
		else
		{
			// When the bet is unaffordable, nothing is charged and free credits are offered unless
			// isFreeView is set.
			if(isFreeView == false) onFreeCredits();
		}
	}
	
	void GetItem(int machine, int reel)
	{
		// The three visible stops wrap around the strip. Index 0 on a strip of 20 gives rows 19, 0
		// and 1.
		int prev_index = (reel_index[machine][reel] - 1 + REEL[reel].Length) % REEL[reel].Length;
		int next_index = (reel_index[machine][reel] + 1) % REEL[reel].Length;
		int curr_index = reel_index[machine][reel];

		// A fresh array is created on each call, so any earlier reference to the row keeps the old
		// items.
		reel_item[machine][reel] = new int[3];
		
		reel_item[machine][reel][0] = REEL[reel][prev_index];
		reel_item[machine][reel][1] = REEL[reel][curr_index];
		reel_item[machine][reel][2] = REEL[reel][next_index];

		// reel_adjust is 1 when the row-0 item is above 10 and ends in 2. Failing that, it is -1
		// when the row-2 item is above 10 and ends in 1, and 0 otherwise.
		if(REEL[reel][prev_index] > 10 && REEL[reel][prev_index] % 10 == 2) // double dollar below
		{
			reel_adjust[machine][reel] = 1;
		}
		else if(REEL[reel][next_index] > 10 && REEL[reel][next_index] % 10 == 1) // double dollar above
		{
			reel_adjust[machine][reel] = -1;
		}
		else reel_adjust[machine][reel] = 0;
	}
}
