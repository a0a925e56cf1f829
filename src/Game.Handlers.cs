/*
 * Runs one slot-machine round for every machine and reacts to the game's buttons, panels and
 * reward timers. spinReels starts all reels and stops the first reel of each machine; onReelBroke
 * stops the next reel on a machine, and onReelStopped clears entries in status_reel and
 * status_machine. Once every machine reads zero, adjustReel nudges reels one at a time, with
 * onReelAdjusted moving on to the next reel, and then stopSpin settles the round. A loss or plain
 * win is credited and saved by updateResult. A bonus win waits for onBonusSpin and onBonusStopped,
 * and onNumberAnimationEnded clears isSpinning and isRunLineEffect. The remaining handlers change
 * the bet and lines, slide panels in and out, build the review modal and count down the hourly,
 * daily and ad rewards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class Game : MonoBehaviour
{
    /// <summary>
    /// Marks every reel and machine as moving in status_reel and status_machine, which
    /// onReelStopped later clears. Only reel 0 of each machine gets a stop call here; its later
    /// reels are stopped one by one through onReelBroke.
    /// </summary>
    void spinReels()
    {
        if (isSound)
        {
            // The int overload of Random.Range excludes its upper bound, so the index always falls
            // inside reelSound.
            reelSource.clip = reelSound[UnityEngine.Random.Range(0, reelSound.Length)];
            reelSource.Play();
        }

        for (int i = 0; i < MACHINE; i++)
        {
            for (int j = 0; j < REEL_SIZE; j++)
            {
                // The argument is 0.2 times the reel's position, so 0, 0.2 and 0.4 for a row of
                // three reels.
                GameObject.Find("Reel_" + i + "_" + j).GetComponent<Reel>().spinReel(0.2f * j);
                status_reel[i][j] = 1;
            }
            status_machine[i] = 1;
            // Random.Range(20, 30) gives a whole number from 20 to 29, so the value passed is 0.6
            // to 0.87. reel_index[i][0] is the stop position passed to the reel.
            GameObject.Find("Reel_" + i + "_0").GetComponent<Reel>().stopReel(UnityEngine.Random.Range(20, 30) * 0.03f, reel_index[i][0]);
        }
    }

    /// <summary>
    /// Takes one packed integer of the form machine * 100 + broken * 10 + index. For example, 21
    /// unpacks to machine 0, broken 2, index 1, and it schedules the stop of Reel_2_2.
    /// </summary>
    void onReelBroke(int value)
    {
        int machine = value / 100;
        int broken = (value - machine * 100) / 10;
        int index = value % 10;

        // Reels 0 and 1 hand the stop on to the next reel. Reel 2 is the last one on a machine, so
        // nothing more is scheduled for it.
        if (index < 2)
        {
            int count = UnityEngine.Random.Range(5, 8);
            if (index == 1 && count == 2 && reel_item[broken][0][paylines[PAYLINES - 1][0]] == 1 && reel_item[broken][1][paylines[PAYLINES - 1][1]] == 1)
            {
                count = count + UnityEngine.Random.Range(20, 30);
            }

            // count is 5, 6 or 7 and machine adds to it. Multiplying by 0.03 gives, for machine 0,
            // a value of 0.15 to 0.21 that is passed to the next reel's stop call.
            GameObject.Find("Reel_" + broken + "_" + (index + 1)).GetComponent<Reel>().stopReel((count + machine) * 0.03f, reel_index[broken][index + 1]);
        }
    }

    /// <summary>
    /// Takes machine * 10 + reel. For example, 12 clears reel 2 of machine 1.
    /// </summary>
    void onReelStopped(int value)
    {
        playSound(stopSound, 1.0f, 0.0f);

        int machine = value / 10;
        int reel = value % 10;

        status_reel[machine][reel] = 0;

        // Mathf.Max over a status row is 0 only when every reel in it has been cleared, so a
        // single reel still marked 1 keeps the machine counted as running.
        int reel_stop = Mathf.Max(status_reel[machine]);
        if (reel_stop == 0) // Reels are all stopped
        {
            if (isSound)
            {
                reelSource.Stop();
            }

            status_machine[machine] = 0;

            // The same test one level up: the adjustment pass starts only after every machine's
            // status is 0.
            int machine_stop = Mathf.Max(status_machine);
            if (machine_stop == 0) // All machines are all stopped now, adjust reels
            {
                // The pass runs on the machine that stopped last and begins at its reel 0.
                StartCoroutine(adjustReel(machine, 0));
            }
        }
    }

    /// <summary>
    /// Walks the reels of one machine in order. A nonzero reel_adjust starts that reel's
    /// adjustment, and the chain then waits for onReelAdjusted to call back for that reel before
    /// moving on. A zero offset waits 0.1 seconds and moves on by itself. When reel reaches
    /// REEL_SIZE, the round ends in stopSpin.
    /// </summary>
    IEnumerator adjustReel(int machine, int reel)
    {
        if (reel < REEL_SIZE)
        {
            // A negative offset and a positive offset are both passed to startAdjust as they are,
            // so the sign alone picks the direction.
            if (reel_adjust[machine][reel] < 0) // UP
            {
                playSound(adjustSound, 1.0f, 0.0f);
                GameObject.Find("Reel_" + machine + "_" + reel).GetComponent<Reel>().startAdjust(reel_adjust[machine][reel]);
            }
            else if (reel_adjust[machine][reel] > 0) // DOWN
            {
                playSound(adjustSound, 1.0f, 0.0f);
                GameObject.Find("Reel_" + machine + "_" + reel).GetComponent<Reel>().startAdjust(reel_adjust[machine][reel]);
            }
            else // MIDDLE
            {
                yield return new WaitForSeconds(0.1f);
                StartCoroutine(adjustReel(machine, reel + 1));
            }
        }
        else
        {
            // This runs only after the last reel has been handled, so stopSpin is reached once per
            // adjustment chain.
            stopSpin();
        }
    }

    /// <summary>
    /// Uses the same machine * 10 + reel packing as onReelStopped. It resumes adjustReel at the
    /// following reel, so 21 continues with reel 2 of machine 2.
    /// </summary>
    void onReelAdjusted(int value)
    {
        int machine = value / 10;
        int reel = value % 10;
        StartCoroutine(adjustReel(machine, (reel + 1)));
    }

    /// <summary>
    /// Settles the round from _win. A loss is credited at once and releases isSpinning. A win
    /// starts the payline effects, then takes one of two paths. A bonus is credited later by
    /// onBonusStopped. Any other win is credited here. Either kind of win may add a popup image
    /// chosen below.
    /// </summary>
    void stopSpin()
    {
        if (_win == 0) // Lose
        {
            playSound(loseSound, 1.0f, 0.0f);
            isSpinning = false;

            updateResult();
        }
        else // Win
        {
            // runLineEffect keeps cycling while this flag is set; onNumberAnimationEnded clears
            // it.
            isRunLineEffect = true;

            string image = string.Empty;

            for (int k = 0; k < MACHINE; k++)
            {
                if (win_machine[k] > 0)
                {
                    // Only machines with a positive win_machine entry get the looping payline
                    // effect.
                    StartCoroutine(runLineEffect(k, 0));

                    // The reel-frame flash only shows when the win ratio reaches 10 or a bonus is
                    // pending. The ratio is in whole numbers. For example, win 40 with bet 5, 1
                    // machine and 3 paylines gives 40 / 15 = 2.
                    if (_win / (_bet * MACHINE * PAYLINES) >= 10 || isBonusAvailable)
                    {
                        for (int j = 0; j < REEL_SIZE; j++)
                        {
                            GameObject.Find("ReelEffect_" + k + "_" + j).GetComponent<Effect>().RunEffect(2.0f, 1, 0.0f, 1f);
                        }
                    }
                }
            }

            // isSpinning is left set here, so the bet and line buttons stay locked until the bonus
            // has run and the number animation ends.
            if (isBonusAvailable)
            {
                playSound(bonusResultSound, 1.0f, 0.0f);

                if (isSound)
                {
                    bonusSource.clip = bonusWinSound;
                    bonusSource.volume = 1.0f;
                    // The bonus win clip is held for 1.7 seconds so it comes in after
                    // bonusResultSound has started.
                    bonusSource.PlayDelayed(1.7f);
                }

                image = "Images/txt_spinbonus";

                spin.GetComponent<Blink>().resumeBlink();

                // The win display shows "BO,NUS" blinking in place of a number until updateResult
                // writes the amount and pauses the blink.
                winNumber.GetComponent<Text>().text = "BO,NUS";
                winNumber.GetComponent<TextAnimation>().StartBlink(winNumber.GetComponent<Text>(), 1.0f, 0.0f);
                GameObject.Find("BonusCover").GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 0.0f);
                GameObject bonusFrame = GameObject.Find("BonusFrame");

                if(bonusFrame != null)
                {
                    bonusFrame.GetComponent<Image>().color = Color.white;
                    bonusFrame.GetComponent<SpriteAnimation>().Play(7.0f, false);
                }
                // Lets onBonusSpin go ahead; until this is set, the bonus button only plays its
                // click.
                isBonusReadyToSpin = true;
            }
            else
            {
                // updateResult runs before the image is picked, so credits are booked even when no
                // image is shown.
                playSound(winSound, 0.3f, 0.0f);

                updateResult();

                if (identicals.Count > 0)
                {
                    // Every entry overwrites image, so the length of the last group in identicals
                    // decides the popup. Any length other than 3 to 6 falls to the twins image.
                    for (int i = 0; i < identicals.Count; i++)
                    {
                        if (identicals[i].Length == 6) // SEXTUPLETS
                        {
                            image = "Images/txt_sextuplets";
                        }
                        else if (identicals[i].Length == 5) // QUINTUPLETS
                        {
                            image = "Images/txt_quintuplets";
                        }
                        else if (identicals[i].Length == 4) // QUADRUPLETS
                        {
                            image = "Images/txt_quadruplets";
                        }
                        else if (identicals[i].Length == 3) // TRIPLETS
                        {
                            image = "Images/txt_triplets";
                        }
                        else // TWINS
                        {
                            image = "Images/txt_twins";
                        }
                    }
                }
                else
                {
                    if (win_type_name != Types.none && win_type_name != Types.trivial)
                    {
                        // Only the part of the enum name before the first "__" is used. A name
                        // a__b, for example, loads "Images/txt_a".
                        string[] types = win_type_name.ToString().Split(new string[] { "__" }, StringSplitOptions.None);
                        image = "Images/txt_" + types[0];

                        Debug.Log(image);
                    }
                }
            }
            // An empty image means no popup, for example a win with no groups whose type is none
            // or trivial.
            if (!image.Equals(string.Empty))
            {
                GameObject go = new GameObject();

                go.AddComponent<Image>().sprite = Resources.Load<Sprite>(image);
                go.GetComponent<Image>().SetNativeSize();
                go.transform.SetParent(gameView.transform, false);
                // The popup starts at scale zero, and RunPop works from there.
                go.transform.localScale = Vector3.zero;
                go.AddComponent<Effect>().RunPop(1.0f, 2, 0.75f, 1.0f);
            }
        }
    }

    IEnumerator runLineEffect(int machine, int payline)
    {
        if (isRunLineEffect)
        {
            // A position of -1 means that reel has no winning symbol on this line.
            if (win_position[machine][payline][0] > -1 || win_position[machine][payline][1] > -1 || win_position[machine][payline][2] > -1)
            {
                if (PAYLINES > 1)
                {
                    paylineImages[machine][payline].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1.0f);
                    paylineImages[machine][payline].transform.SetAsLastSibling();
                }

                for (int i = 0; i < REEL_SIZE; i++)
                {
                    if (win_position[machine][payline][i] > -1)
                    {
                        // The index passed is the line's row on this reel, minus 1, plus the
                        // winning position minus 1. For example, row 2 with position 1 gives 1.
                        GameObject.Find("Reel_" + machine + "_" + i).GetComponent<Reel>().runEffect(paylines[payline][i] - 1 + (win_position[machine][payline][i] - 1));
                    }
                }

                yield return new WaitForSeconds(0.5f);

                if (PAYLINES > 1)
                {
                    paylineImages[machine][payline].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
                }
                // Each call starts a fresh coroutine for the next line instead of looping, so
                // there is one chain per winning machine.
                StartCoroutine(runLineEffect(machine, ((payline + 1) % _payline)));
            }
            else
            {
                // Lines with no winning reel are skipped without the 0.5-second wait.
                StartCoroutine(runLineEffect(machine, ((payline + 1) % _payline)));
            }
        }
        else
        {
            yield break;
        }
    }

    /// <summary>
    /// The click sound plays before the readiness check, so a press outside the bonus state still
    /// clicks.
    /// </summary>
    void onBonusSpin()
    {
        playSound(buttonSound, 1.0f, 0.0f);

        if (!isBonusReadyToSpin)
        {
            return;
        }

        if (isSound)
        {
            reelSource.clip = bonusSound;
            reelSource.Play();

            // Lowers the bonus win clip, which may still be playing, under the bonus spin sound.
            bonusSource.volume = 0.3f;
        }

        // Cleared before the spin starts, so a second press during the bonus spin does nothing.
        isBonusReadyToSpin = false;

        spin.GetComponent<Blink>().pauseBlink();

        // The float overload of Random.Range gives a duration between 2 and 5 seconds; bonus_index
        // is the slot the bonus wheel is given.
        GameObject.Find("Bonus").GetComponent<Bonus>().spinBonus(UnityEngine.Random.Range(2.0f, 5.0f), bonus_index);
    }

    /// <summary>
    /// Ends the bonus path that stopSpin left open: it credits the win and shows the multiplier
    /// image.
    /// </summary>
    void onBonusStopped()
    {
        if (isSound)
        {
            reelSource.Stop();
        }

        GameObject.Find("Bonus").GetComponent<Bonus>().runEffect(0);

        playSound(bonusStopSound, 1.0f, 0.0f);

        // This is the bonus round's only call to updateResult, so the credit and save happen here
        // and not in stopSpin.
        updateResult();

        GameObject go = new GameObject();

        // The image name is built from the multiplier, so a BONUS entry of 3 loads
        // "Images/txt_bonus3x".
        go.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/txt_bonus" + BONUS[bonus_index] + "x");
        go.GetComponent<Image>().SetNativeSize();
        go.transform.SetParent(gameView.transform, false);
        go.transform.localScale = Vector3.zero;
        go.AddComponent<Effect>().RunPop(1.0f, 2, 0.75f, 1.0f);
    }

    /// <summary>
    /// The isSpinning guard makes the rest run once per round, even if this is called again.
    /// </summary>
    void onNumberAnimationEnded()
    {
        if (isSpinning)
        {
            isSpinning = false;

            // Clearing this stops every runLineEffect chain the next time it checks the flag.
            isRunLineEffect = false;

            if (GameObject.Find("Bonus"))
            {
                GameObject.Find("Bonus").GetComponent<Bonus>().stopEffect(0);
            }

            // About a 5% chance of a review prompt on any spin, plus another 5% (rand 5 to 9) when
            // the win is at least 50. Either way, the player must not have reviewed and must have
            // spun more than 30 times.
            int rand = UnityEngine.Random.Range(0, 100);
            if (rand < 5 )
            {
                if (!isReview && spin_count > 30)
                {
                    ShowConfirm("Review 'Triple Slots'", "Are your enjoying 'Triple Slots'? Please rate and review 'Triple Slots'!", "REVIEW", "LATER", "Review");
                }
            }
            else if(rand < 10 && _win >= 50)
            {
                if (!isReview && spin_count > 30)
                {
                    ShowConfirm("Review 'Triple Slots'", "Are your enjoying 'Triple Slots'? Please rate and review 'Triple Slots'!", "REVIEW", "LATER", "Review");
                }
            }
        }
    }

    /// <summary>
    /// Books the round: it adds _win to _credit, refreshes both credit displays and the win text,
    /// and stores credit, theme, bet, running totals and reel positions for resume. If there is a
    /// win and the user is signed in, it reports the jackpot total and any achievements.
    /// </summary>
    void updateResult()
    {
        _credit += _win;
        creditNumber_main.GetComponent<Number>().SetNumberWithAnimation(_credit);
        creditNumber_game.GetComponent<Number>().SetNumberWithAnimation(_credit);
        // The format puts thousands separators on the number, so 1234 shows as "1,234" and 0 shows
        // as "0".
        winNumber.GetComponent<Text>().text = string.Format("{0:#,###0}", _win);
        winNumber.GetComponent<TextAnimation>().PauseBlink(0f, 1f);

        //Save for resume
        SecurityPlayerPrefs.SetInt("Credit", _credit);
        SecurityPlayerPrefs.SetInt("Theme", _theme);
        SecurityPlayerPrefs.SetInt("Bet", _bet);
        // WinAll and both SpinCount keys are running totals, read and written back here. The
        // per-theme key adds the theme number to the name, as in "SpinCount2".
        SecurityPlayerPrefs.SetInt("WinAll", SecurityPlayerPrefs.GetInt("WinAll", 0) + _win);
        SecurityPlayerPrefs.SetInt("SpinCount", SecurityPlayerPrefs.GetInt("SpinCount", 0) + 1);
        SecurityPlayerPrefs.SetInt("SpinCount" + _theme, SecurityPlayerPrefs.GetInt("SpinCount" + _theme, 0) + 1);

        for (int i = 0; i < MACHINE; i++)
        {
            // Each machine's first three reel positions are saved as "a|b|c", taking reel_index
            // minus reel_adjust. An index of 12 with an adjust of -1 is stored as 13.
            SecurityPlayerPrefs.SetString("Reel" + _theme + "_" + (i + 1), string.Empty + (reel_index[i][0] - (reel_adjust[i][0])) + "|" + (reel_index[i][1] - (reel_adjust[i][1])) + "|" + (reel_index[i][2] - (reel_adjust[i][2])));
        }

        // WinAll was written just above, so this reads the new total and the _win default is not
        // used.
        int winAll = SecurityPlayerPrefs.GetInt("WinAll", _win);

        // Nothing is reported for a loss or for a user who is not signed in to the social
        // platform.
        if (_win > 0 && Social.localUser.authenticated)
        {
            Social.ReportScore(winAll, GPGSIds.leaderboard_jackpot_amount, (bool success) =>
            {
                if (success)
                {
                    Debug.Log("ReportScore: Success");
                }
                else
                {
                    Debug.Log("ReportScore: Fail");
                }
            });

            for (int i = 0; i < MACHINE; i++)
            {
                for (int j = 0; j < win_type[i].Length; j++)
                {
                    // none, trivial and awesome win types unlock no achievement.
                    if(win_type[i][j] != Types.none && win_type[i][j] != Types.trivial && win_type[i][j] != Types.awesome)
                    {
                        // achievementID is indexed by the enum's value minus 1, so a type whose
                        // value is 3 reports achievementID[2]. A progress of 100.0 marks the
                        // achievement complete.
                        Social.ReportProgress(achievementID[(int)(win_type[i][j]-1)], 100.0, (bool success) => { });
                    }                    
                }
            }
        }
    }

    /// <summary>
    /// Sets the largest bet and line count and spins at once. With no credit left, it opens the
    /// free-credits panel instead, or does nothing if that panel is already open.
    /// </summary>
    void onMaxBet()
    {
        if (isSpinning)
        {
            return;
        }

        playSound(buttonSound, 1.0f, 0.0f);

        if (_credit <= 0)
        {
            if (!isFreeView)
            {
                onFreeCredits();
            }
            return;
        }

        // Both values are capped by the credit. With 100 credits, for example, they become
        // PAYLINES and MAX_BET.
        _payline = Mathf.Min(PAYLINES, _credit);
        _bet = Mathf.Min(MAX_BET, _credit);

        // This text shows the total stake, bet times lines.
        betNumber.GetComponent<Text>().text = string.Empty + (_bet * _payline);

        if (PAYLINES > 1)
        {
            StartCoroutine(highlightLine(_payline));
        }

        startSpin();
    }

    /// <summary>
    /// Moves lines and bet up one step together without spinning; after PAYLINES and MAX_BET, each
    /// wraps to 1.
    /// </summary>
    void onBetOne()
    {
        if (isSpinning)
        {
            return;
        }

        playSound(buttonSound, 1.0f, 0.0f);

        // 1 + n % N cycles through 1 to N. With PAYLINES 3, the count goes 1 to 2, 2 to 3, and 3
        // to 1.
        _payline = (1 + _payline % PAYLINES);
        _bet = (1 + _bet % MAX_BET);

        betNumber.GetComponent<Text>().text = string.Empty + (_bet * _payline);

        if (PAYLINES > 1)
        {
            StartCoroutine(highlightLine(_payline));
        }
    }

    /// <summary>
    /// Changes only the line count and shows it with the new total. Unlike the other handlers, it
    /// highlights lines without checking PAYLINES.
    /// </summary>
    void onLine()
    {
        if (isSpinning)
        {
            return;
        }

        playSound(buttonSound, 1.0f, 0.0f);

        // The count moves up in steps of two and wraps to 1, so with PAYLINES 5 it goes 1, 3, 5,
        // 1.
        _payline += 2;
        if (_payline > PAYLINES)
        {
            _payline = 1;
        }
        lineNumber.GetComponent<Text>().text = string.Empty + _payline;
        totalNumber.GetComponent<Text>().text = string.Empty + (_payline * _bet);

        StartCoroutine(highlightLine(_payline));
    }

    /// <summary>
    /// Changes only the bet per line and refreshes the bet and total texts.
    /// </summary>
    void onBet()
    {
        if (isSpinning)
        {
            return;
        }

        playSound(buttonSound, 1.0f, 0.0f);

        // Cycles 1 to MAX_BET; with MAX_BET 5, a bet of 5 becomes 1.
        _bet = 1 + _bet % MAX_BET;
        betNumber.GetComponent<Text>().text = string.Empty + _bet;
        totalNumber.GetComponent<Text>().text = string.Empty + (_payline * _bet);
    }

    /// <summary>
    /// Shows the chosen number of lines on each machine in turn. The first lines paylines turn
    /// fully opaque and the rest stay at 0.3 alpha. After 0.3 seconds they dim again.
    /// paylineImages[i] must hold at least lines entries.
    /// </summary>
    IEnumerator highlightLine(int lines)
    {
        for (int i = 0; i < MACHINE; i++)
        {
            for (int j = 0; j < lines; j++)
            {
                paylineImages[i][j].GetComponent<Image>().color = new Color(1f, 1f, 1f, 1.0f);
                paylineImages[i][j].transform.SetAsLastSibling();
            }

            // Lines beyond the chosen count are set to the dim alpha, clearing any line left
            // bright before.
            for (int j = lines; j < paylineImages[i].Count; j++)
            {
                paylineImages[i][j].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
            }

            // The wait comes inside the machine loop, so a second machine lights up 0.3 seconds
            // after the first.
            yield return new WaitForSeconds(0.3f);

            for (int j = 0; j < lines; j++)
            {
                paylineImages[i][j].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.3f);
            }
        }
    }

    /// <summary>
    /// Opens the free-credits panel with the current credit and may show a short interstitial ad.
    /// </summary>
    void onFreeCredits()
    {
        Debug.Log("onFreeCredits");
        playSound(creditSound, 1.0f, 0.0f);

        creditNumber_free.GetComponent<Number>().SetNumber(_credit);

        isFreeView = true;
        // Panels are shown by moving them to the origin and hidden by moving them off to the side;
        // the close handlers move them back.
        freeView.transform.localPosition = Vector3.zero;

        // The ad shows only when isNoAD is false and the ads component is active and enabled.
        if (!isNoAD)
        {
            GoogleMobileAdsScript googleMobileAds = gameObject.GetComponent<GoogleMobileAdsScript>();
            if (googleMobileAds.isActiveAndEnabled)
            {
                googleMobileAds.ShowInterstitialShort();
            }
        }
    }

    /// <summary>
    /// Hides the free-credits panel to the left, at twice the view width, and sometimes offers the
    /// review prompt.
    /// </summary>
    void closeFreeCredits()
    {
        playSound(buttonSound, 1.0f, 0.0f);

        isFreeView = false;
        // At 2 * W_WIDTH to the left, the panel is fully out of the view.
        freeView.transform.localPosition = new Vector3(-2 * W_WIDTH, 0);

        int rand = UnityEngine.Random.Range(0, 100);
        if(rand < 5)
        {
            // Here the review prompt needs more than 50 spins, not 30 as after a spin.
            if (!isReview && spin_count > 50)
            {
                ShowConfirm("Review 'Triple Slots'", "Are your enjoying 'Triple Slots'? Please rate and review 'Triple Slots'!", "REVIEW", "LATER", "Review");
            }
        }
    }

    /// <summary>
    /// Opens the settings panel; like onFreeCredits, it may show a short interstitial.
    /// </summary>
    void onSetting()
    {
        Debug.Log("onSetting");
        playSound(buttonSound, 1.0f, 0.0f);

        // The panel is shown by moving it to the origin; closeSetting moves it back off screen.
        infoView.transform.localPosition = Vector3.zero;


        if (!isNoAD)
        {
            GoogleMobileAdsScript googleMobileAds = gameObject.GetComponent<GoogleMobileAdsScript>();
            if (googleMobileAds.isActiveAndEnabled)
            {
                googleMobileAds.ShowInterstitialShort();
            }
        }
    }

    /// <summary>
    /// Hides settings to the right, the opposite side from the free-credits panel, with the same 5%
    /// review chance and 50-spin minimum.
    /// </summary>
    void closeSetting()
    {
        playSound(buttonSound, 1.0f, 0.0f);

        infoView.transform.localPosition = new Vector3(2 * W_WIDTH, 0);

        int rand = UnityEngine.Random.Range(0, 100);
        if (rand < 5)
        {
            if (!isReview && spin_count > 50)
            {
                ShowConfirm("Review 'Triple Slots'", "Are your enjoying 'Triple Slots'? Please rate and review 'Triple Slots'!", "REVIEW", "LATER", "Review");
            }
        }
    }

    /// <summary>
    /// Ignored while a round is running, so the main view cannot be brought back mid-spin.
    /// </summary>
    void onBack()
    {
        Debug.Log("onBack");

        if (isSpinning)
        {
            return;
        }

        playSound(buttonSound, 1.0f, 0.0f);



        // Moves the main view to the origin. This handler shows the full interstitial, not the
        // short one.
        mainView.transform.localPosition = Vector3.zero;

        if (!isNoAD)
        {
            GoogleMobileAdsScript googleMobileAds = gameObject.GetComponent<GoogleMobileAdsScript>();
            if (googleMobileAds.isActiveAndEnabled)
            {
                googleMobileAds.ShowInterstitialFull();
            }
        }
    }

    /// <summary>
    /// Builds a modal: a half-black backdrop covering the whole view, hung under the game's object
    /// after all the views so that it draws over whichever is on top, a sliced popup, title and
    /// body text, and two buttons. Both buttons destroy the backdrop, which removes the whole popup
    /// with it. The OK button always reports "Review".
    /// </summary>
    void ShowConfirm(string title, string body, string ok, string cancel, string arg)
    {
        GameObject bg = new GameObject();
        bg.AddComponent<Image>().canvasRenderer.SetColor(new Color(0f, 0f, 0f, 0.5f));

        RectTransform bgRect = bg.GetComponent<RectTransform>();
        // Offsets of half the view size in each direction make the backdrop span the whole view
        // around its centre.
        bgRect.offsetMin = new Vector2(-W_WIDTH / 2, -W_HEIGHT / 2);
        bgRect.offsetMax = new Vector2(W_WIDTH / 2, W_HEIGHT / 2);

        bg.transform.SetParent(transform, false);
        bg.transform.localPosition = new Vector3(0, 0, 0);

        GameObject go = new GameObject();
        go.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/popup_empty");
        go.GetComponent<Image>().type = Image.Type.Sliced;

        RectTransform rect = go.GetComponent<RectTransform>();
        // The sliced popup is 540 by 320, and the title and body sit at heights 100 and 10 inside
        // it.
        rect.offsetMax = new Vector2(270f, 160f);
        rect.offsetMin = new Vector2(-270f, -160f);


        go.transform.SetParent(bg.transform, false);
        go.transform.localPosition = Vector3.zero;

        GameObject textObject = new GameObject();
        textObject.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        textObject.GetComponent<Text>().text = title;
        textObject.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        textObject.GetComponent<Text>().fontSize = 40;
        textObject.GetComponent<Text>().color = new Color(100f / 255f, 90f / 255f, 90f / 255f);

        RectTransform rectx = textObject.GetComponent<RectTransform>();
        rectx.offsetMax = new Vector2(250f, 100f);
        rectx.offsetMin = new Vector2(-250f, -100f);

        textObject.transform.SetParent(go.transform, false);
        textObject.transform.localPosition = new Vector3(0f, 100f, 0f);

        textObject = new GameObject();
        textObject.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        textObject.GetComponent<Text>().text = body;
        textObject.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        textObject.GetComponent<Text>().fontSize = 30;
        textObject.GetComponent<Text>().color = new Color(100f / 255f, 90f / 255f, 90f / 255f);

        rectx = textObject.GetComponent<RectTransform>();
        rectx.offsetMax = new Vector2(250f, 100f);
        rectx.offsetMin = new Vector2(-250f, -100f);

        textObject.transform.SetParent(go.transform, false);
        textObject.transform.localPosition = new Vector3(0f, 10f, 0f);

        GameObject okObject = new GameObject();
        okObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_green");
        okObject.GetComponent<Image>().type = Image.Type.Sliced;

        rect = okObject.GetComponent<RectTransform>();
        rect.offsetMax = new Vector2(110f, 30f);
        rect.offsetMin = new Vector2(-110f, -30f);

        // The button's target image is its own sliced sprite. Each button's text is a child
        // spanning 400 by 100 on the 220 by 60 button.
        okObject.AddComponent<Button>().image = okObject.GetComponent<Image>();
        okObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            ResultConfirmView("Review");
            Destroy(bg);
        }
        );
        // Setting localPosition before SetParent works because worldPositionStays false keeps the
        // local values, so the OK button ends at (120, -100) in the popup.
        okObject.transform.localPosition = new Vector3(120, -100f, 0);
        okObject.transform.SetParent(go.transform, false);

        textObject = new GameObject();
        textObject.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        textObject.GetComponent<Text>().text = ok;
        textObject.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        textObject.GetComponent<Text>().color = Color.white;
        textObject.GetComponent<Text>().fontSize = 35;

        textObject.AddComponent<Outline>().effectColor = Color.black;

        rectx = textObject.GetComponent<RectTransform>();
        rectx.offsetMax = new Vector2(200f, 50f);
        rectx.offsetMin = new Vector2(-200f, -50f);

        textObject.transform.SetParent(okObject.transform, false);
        textObject.transform.localPosition = new Vector3(0f, 0f, 0f);

        GameObject cancelObject = new GameObject();
        cancelObject.AddComponent<Image>().sprite = Resources.Load<Sprite>("Images/bt_gray");
        cancelObject.GetComponent<Image>().type = Image.Type.Sliced;

        rect = cancelObject.GetComponent<RectTransform>();
        rect.offsetMax = new Vector2(110f, 30f);
        rect.offsetMin = new Vector2(-110f, -30f);

        cancelObject.AddComponent<Button>().image = cancelObject.GetComponent<Image>();
        cancelObject.GetComponent<Button>().onClick.AddListener(() =>
        {
            Destroy(bg);
        }
        );
        cancelObject.transform.localPosition = new Vector3(-120, -100f, 0);
        cancelObject.transform.SetParent(go.transform, false);

        textObject = new GameObject();
        textObject.AddComponent<Text>().font = Resources.Load<Font>(COMMON_FONT);
        textObject.GetComponent<Text>().text = cancel;
        textObject.GetComponent<Text>().alignment = TextAnchor.MiddleCenter;
        textObject.GetComponent<Text>().color = Color.white;
        textObject.GetComponent<Text>().fontSize = 35;

        textObject.AddComponent<Outline>().effectColor = Color.black;

        rectx = textObject.GetComponent<RectTransform>();
        rectx.offsetMax = new Vector2(200f, 50f);
        rectx.offsetMin = new Vector2(-200f, -50f);

        textObject.transform.SetParent(cancelObject.transform, false);
        textObject.transform.localPosition = new Vector3(0f, 0f, 0f);
    }

    /// <summary>
    /// Only "Review" does anything. It saves isReview as the string form of true and then calls
    /// onReview.
    /// </summary>
    void ResultConfirmView(string strResult)
    {
        if(strResult.Equals("Review"))
        {
            isReview = true;
            SecurityPlayerPrefs.SetString("isReview", isReview.ToString());
            onReview();
        }
    }

    /// <summary>
    /// Called repeatedly, it checks each of the three reward timers: hourly, daily and ad. A timer
    /// that has not yet expired shows its countdown. Once the stored target time passes, it enables
    /// that timer's button, sets its flag and starts the free-credit cues. The flags stay set until
    /// the matching get method claims the reward.
    /// </summary>
    void updateTimer()
    {
        ticks = System.DateTime.UtcNow.Ticks;

        if (!(isHourly))
        {
            // A negative difference in ticks means the target time has passed.
            if (hourly.Ticks - ticks < 0)
            {
                hourlyText.enabled = false;
                hourlyGetText.enabled = true;
                isHourly = true;
                GameObject.Find("HourlyObject").GetComponent<Button>().interactable = true;

                freeCredit_main.GetComponent<Float>().RunFloat(1.5f, 10f, 20f);

                // The in-game free-credit icon blinks only while gameView has children.
                if (gameView.transform.childCount > 0)
                {
                    freeCredit_game.GetComponent<Blink>().resumeBlink();
                }
            }
            else
            {
                TimeSpan leftTime = new TimeSpan(hourly.Ticks - ticks);
                // TimeSpan text starts with hh:mm:ss when under a day, so 01:23:45.678 shows as
                // "01:23:45".
                hourlyText.text = leftTime.ToString().Substring(0, 8);
            }
        }

        if (!(isDaily))
        {
            if (daily.Ticks - ticks < 0)
            {
                dailyText.enabled = false;
                dailyGetText.enabled = true;
                isDaily = true;
                GameObject.Find("DailyObject").GetComponent<Button>().interactable = true;

                freeCredit_main.GetComponent<Float>().RunFloat(1.5f, 10f, 20f);

                if (gameView.transform.childCount > 0)
                {
                    freeCredit_game.GetComponent<Blink>().resumeBlink();
                }
            }
            else
            {
                TimeSpan leftTime = new TimeSpan(daily.Ticks - ticks);
                dailyText.text = leftTime.ToString().Substring(0, 8);
            }
        }

        // For the ad timer, a set flag means an ad is available to watch.
        if (!(isAdTimed))
        {
            if (ad.Ticks - ticks < 0)
            {
                adText.enabled = false;
                adWatchText.enabled = true;
                GameObject.Find("RewardAds").GetComponent<Button>().interactable = true;

                freeCredit_main.GetComponent<Float>().RunFloat(1.5f, 10f, 20f);

                if (gameView.transform.childCount > 0)
                {
                    freeCredit_game.GetComponent<Blink>().resumeBlink();
                }
                isAdTimed = true;
            }
            else
            {
                TimeSpan leftTime = new TimeSpan(ad.Ticks - ticks);
                // Characters 3 to 7 are mm:ss, so 00:04:30.5 shows as "Next ad in 04:30".
                adText.text = "Next ad in " + leftTime.ToString().Substring(3, 5);
            }
        }
    }

    /// <summary>
    /// Claims the timed reward only while isHourly is set. It adds HOURLY_REWARD, saves the credit,
    /// stores the next target time and locks the button.
    /// </summary>
    void getHourly()
    {
        if (isHourly)
        {
            playSound(creditSound, 1.0f, 0.1f);
            playSound(buttonSound, 1.0f, 0.0f);

            // The next claim opens four hours from now, in UTC to match updateTimer. The target is
            // stored as text for resume.
            hourly = DateTime.UtcNow.AddHours(4);
            SecurityPlayerPrefs.SetString("hourly", hourly.ToString());

            _credit += HOURLY_REWARD;
            creditNumber_main.GetComponent<Number>().SetNumber(_credit);
            // The in-game credit number is refreshed only while gameView has children.
            if(gameView.transform.childCount > 0)
            {
                creditNumber_game.GetComponent<Number>().SetNumber(_credit);
            }
            creditNumber_free.GetComponent<Number>().SetNumber(_credit);

            //Save for resume
            SecurityPlayerPrefs.SetInt("Credit", _credit);

            isHourly = false;
            hourlyText.enabled = true;
            hourlyGetText.enabled = false;

            GameObject.Find("HourlyObject").GetComponent<Button>().interactable = false;

            //Done getting
            updateTimer();

            // updateTimer has just run, so these flags are current. The free-credit cues stop only
            // when no reward of the three is claimable.
            if (isHourly == false && isDaily == false && isAdTimed == false)
            {
                freeCredit_main.GetComponent<Float>().StopFloat(-10f);

                if (gameView.transform.childCount > 0)
                {
                    freeCredit_game.GetComponent<Blink>().pauseBlink();
                }
            }
        }
    }

    /// <summary>
    /// Same flow as getHourly, with DAILY_REWARD, a one-day wait and the daily key, flag and
    /// button.
    /// </summary>
    void getDaily()
    {
        if (isDaily)
        {
            playSound(creditSound, 1.0f, 0.1f);
            playSound(buttonSound, 1.0f, 0.0f);

            // The next daily claim opens one day from now, in UTC.
            daily = DateTime.UtcNow.AddDays(1);
            SecurityPlayerPrefs.SetString("daily", daily.ToString());

            _credit += DAILY_REWARD;
            creditNumber_main.GetComponent<Number>().SetNumber(_credit);
            if (gameView.transform.childCount > 0)
            {
                creditNumber_game.GetComponent<Number>().SetNumber(_credit);
            }
            creditNumber_free.GetComponent<Number>().SetNumber(_credit);

            //Save for resume
            SecurityPlayerPrefs.SetInt("Credit", _credit);

            isDaily = false;
            dailyText.enabled = true;
            dailyGetText.enabled = false;

            GameObject.Find("DailyObject").GetComponent<Button>().interactable = false;

            //Done getting
            updateTimer();

            if (isHourly == false && isDaily == false && isAdTimed == false)
            {
                freeCredit_main.GetComponent<Float>().StopFloat(-10f);

                if (gameView.transform.childCount > 0)
                {
                    freeCredit_game.GetComponent<Blink>().pauseBlink();
                }
            }
        }
    }
}
