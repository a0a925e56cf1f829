using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using System;

#if UNITY_5
using UnityEngine.SceneManagement;
#else
using Application = UnityEngine.Application;
#endif

public partial class Game : MonoBehaviour
{
    private void GetWin(int machine)
    {
        win_position[machine] = new int[_payline][];
        win_type[machine] = new Types[_payline];
        win_machine[machine] = 0;

        for (int pay = 0; pay < _payline; pay++)
        {
            int[] pos = new int[3] { -1, -1, -1 };
            Types type = Types.none;
            int score = 0;

            if (_theme == (int)Themes.triple || _theme == (int)Themes.triplex2 || _theme == (int)Themes.triplex4 || _theme == (int)Themes.triplex6)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0]], reel_item[machine][1][paylines[pay][1]], reel_item[machine][2][paylines[pay][2]] };
                if (arr[0] == 1 && arr[1] == 1 && arr[2] == 1)
                {
                    score = _bet == 3 ? 5000 : _bet == 2 ? 2500 : 1000; type = Types.super_triple__diamond; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 2 || arr[0] == 1) && (arr[1] == 2 || arr[1] == 1) && (arr[2] == 2 || arr[2] == 1))
                {
                    score = 80 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 1) && (arr[1] == 3 || arr[1] == 1) && (arr[2] == 3 || arr[2] == 1))
                {
                    score = 40 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[0] == 1) && (arr[1] == 4 || arr[1] == 1) && (arr[2] == 4 || arr[2] == 1))
                {
                    score = 25 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 1) && (arr[1] == 5 || arr[1] == 1) && (arr[2] == 5 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 6 || arr[0] == 1) && (arr[1] == 6 || arr[1] == 1) && (arr[2] == 6 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 4 || arr[0] == 5 || arr[0] == 1) && (arr[1] == 3 || arr[1] == 4 || arr[1] == 5 || arr[1] == 1) &&
                         (arr[2] == 3 || arr[2] == 4 || arr[2] == 5 || arr[2] == 1))
                {
                    score = 5 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 6 || arr[1] == 6 || arr[2] == 6)
                {
                    pos[0] = (arr[0] == 6 || arr[0] == 1 ? 1 : -1);
                    pos[1] = (arr[1] == 6 || arr[1] == 1 ? 1 : -1);
                    pos[2] = (arr[2] == 6 || arr[2] == 1 ? 1 : -1);

                    int t = (arr[0] == 6 ? 1 : 0) + (arr[1] == 6 ? 1 : 0) + (arr[2] == 6 ? 1 : 0);
                    score = (t == 2 ? 5 : 2) * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial;
                }
            }

            else if (_theme == (int)Themes.deluxe)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0] - reel_adjust[machine][0]], reel_item[machine][1][paylines[pay][1] - reel_adjust[machine][1]], reel_item[machine][2][paylines[pay][2] - reel_adjust[machine][2]] };
                if (arr[0] == 1 && arr[1] == 1 && arr[2] == 1)
                {
                    score = _bet == 3 ? 5000 : _bet == 2 ? 2500 : 1000; type = Types.super_double; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 2 || arr[0] == 1) && (arr[1] == 2 || arr[1] == 1) && (arr[2] == 2 || arr[2] == 1))
                {
                    score = 80 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] / 10 == 3 || arr[0] == 1) && (arr[1] / 10 == 3 || arr[1] == 1) && (arr[2] / 10 == 3 || arr[2] == 1))
                {
                    score = 40 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] / 10 == 4 || arr[0] == 1) && (arr[1] / 10 == 4 || arr[1] == 1) && (arr[2] / 10 == 4 || arr[2] == 1))
                {
                    score = 25 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] / 10 == 5 || arr[0] == 1) && (arr[1] / 10 == 5 || arr[1] == 1) && (arr[2] / 10 == 5 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 6 || arr[0] == 1) && (arr[1] == 6 || arr[1] == 1) && (arr[2] == 6 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] / 10 == 3 || arr[0] / 10 == 4 || arr[0] / 10 == 5 || arr[0] == 1) && (arr[1] / 10 == 3 || arr[1] / 10 == 4 || arr[1] / 10 == 5 || arr[1] == 1) &&
                         (arr[2] / 10 == 3 || arr[2] / 10 == 4 || arr[2] / 10 == 5 || arr[2] == 1))
                {
                    score = 5 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 6 || arr[1] == 6 || arr[2] == 6)
                {
                    pos[0] = (arr[0] == 6 || arr[0] == 1 ? 1 : -1);
                    pos[1] = (arr[1] == 6 || arr[1] == 1 ? 1 : -1);
                    pos[2] = (arr[2] == 6 || arr[2] == 1 ? 1 : -1);

                    int t = (arr[0] == 6 ? 1 : 0) + (arr[1] == 6 ? 1 : 0) + (arr[2] == 6 ? 1 : 0);
                    score = (t == 2 ? 5 : 2) * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial;
                }
            }

            else if (_theme == (int)Themes.tripledouble)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0] - reel_adjust[machine][0]], reel_item[machine][1][paylines[pay][1] - reel_adjust[machine][1]], reel_item[machine][2][paylines[pay][2] - reel_adjust[machine][2]] };
                if (arr[0] == 1 && arr[1] == 1 && arr[2] == 1)
                {
                    score = _bet == 3 ? 4000 : _bet == 2 ? 2500 : 1000; type = Types.super_triple__diamond; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 1 || arr[0] == 2) && (arr[1] == 1 || arr[1] == 2) && (arr[2] == 1 || arr[2] == 2))
                {
                    score = (_bet == 3 ? 2500 : _bet == 2 ? 1600 : 800); type = Types.triple_double; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 1 || arr[0] == 2) && (arr[1] == 3 || arr[1] == 1 || arr[1] == 2) && (arr[2] == 3 || arr[2] == 1 || arr[2] == 2))
                {
                    score = 80 * _bet * (arr[0] == 1 ? MULTIPLE : arr[0] == 2 ? 2 : 1) * (arr[1] == 1 ? MULTIPLE : arr[1] == 2 ? 2 : 1) * (arr[2] == 1 ? MULTIPLE : arr[2] == 2 ? 2 : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[0] == 1 || arr[0] == 2) && (arr[1] == 4 || arr[1] == 1 || arr[1] == 2) && (arr[2] == 4 || arr[2] == 1 || arr[2] == 2))
                {
                    score = 60 * _bet * (arr[0] == 1 ? MULTIPLE : arr[0] == 2 ? 2 : 1) * (arr[1] == 1 ? MULTIPLE : arr[1] == 2 ? 2 : 1) * (arr[2] == 1 ? MULTIPLE : arr[2] == 2 ? 2 : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 4 || arr[0] == 1 || arr[0] == 2) && (arr[1] == 3 || arr[1] == 4 || arr[1] == 1 || arr[1] == 2) && (arr[2] == 3 || arr[2] == 4 || arr[2] == 1 || arr[2] == 2))
                {
                    score = 40 * _bet * (arr[0] == 1 ? MULTIPLE : arr[0] == 2 ? 2 : 1) * (arr[1] == 1 ? MULTIPLE : arr[1] == 2 ? 2 : 1) * (arr[2] == 1 ? MULTIPLE : arr[2] == 2 ? 2 : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 1 || arr[0] == 2) && (arr[1] == 5 || arr[1] == 1 || arr[1] == 2) && (arr[2] == 5 || arr[2] == 1 || arr[2] == 2))
                {
                    score = 30 * _bet * (arr[0] == 1 ? MULTIPLE : arr[0] == 2 ? 2 : 1) * (arr[1] == 1 ? MULTIPLE : arr[1] == 2 ? 2 : 1) * (arr[2] == 1 ? MULTIPLE : arr[2] == 2 ? 2 : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 6 || arr[0] == 1 || arr[0] == 2) && (arr[1] == 6 || arr[1] == 1 || arr[1] == 2) && (arr[2] == 6 || arr[2] == 1 || arr[2] == 2))
                {
                    score = 20 * _bet * (arr[0] == 1 ? MULTIPLE : arr[0] == 2 ? 2 : 1) * (arr[1] == 1 ? MULTIPLE : arr[1] == 2 ? 2 : 1) * (arr[2] == 1 ? MULTIPLE : arr[2] == 2 ? 2 : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 7 || arr[0] == 1 || arr[0] == 2) && (arr[1] == 7 || arr[1] == 1 || arr[1] == 2) && (arr[2] == 7 || arr[2] == 1 || arr[2] == 2))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : arr[0] == 2 ? 2 : 1) * (arr[1] == 1 ? MULTIPLE : arr[1] == 2 ? 2 : 1) * (arr[2] == 1 ? MULTIPLE : arr[2] == 2 ? 2 : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 8 || arr[0] == 1 || arr[0] == 2) && (arr[1] == 8 || arr[1] == 1 || arr[1] == 2) && (arr[2] == 8 || arr[2] == 1 || arr[2] == 2))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : arr[0] == 2 ? 2 : 1) * (arr[1] == 1 ? MULTIPLE : arr[1] == 2 ? 2 : 1) * (arr[2] == 1 ? MULTIPLE : arr[2] == 2 ? 2 : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 6 || arr[0] == 7 || arr[0] == 1 || arr[0] == 2) && (arr[1] == 5 || arr[1] == 6 || arr[1] == 7 || arr[1] == 1 || arr[1] == 2) && (arr[2] == 5 || arr[2] == 6 || arr[2] == 7 || arr[2] == 1 || arr[2] == 2))
                {
                    score = 5 * _bet * (arr[0] == 1 ? MULTIPLE : arr[0] == 2 ? 2 : 1) * (arr[1] == 1 ? MULTIPLE : arr[1] == 2 ? 2 : 1) * (arr[2] == 1 ? MULTIPLE : arr[2] == 2 ? 2 : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 8 || arr[1] == 8 || arr[2] == 8)
                {
                    pos[0] = (arr[0] == 8 || arr[0] == 1 || arr[0] == 2 ? 1 : -1);
                    pos[1] = (arr[1] == 8 || arr[1] == 1 || arr[1] == 2 ? 1 : -1);
                    pos[2] = (arr[2] == 8 || arr[2] == 1 || arr[2] == 2 ? 1 : -1);

                    int t = (arr[0] == 8 ? 1 : 0) + (arr[1] == 8 ? 1 : 0) + (arr[2] == 8 ? 1 : 0);
                    score = (t == 2 ? 5 : 2) * _bet * (arr[0] == 1 ? MULTIPLE : arr[0] == 2 ? 2 : 1) * (arr[1] == 1 ? MULTIPLE : arr[1] == 2 ? 2 : 1) * (arr[2] == 1 ? MULTIPLE : arr[2] == 2 ? 2 : 1); type = Types.trivial;
                }
            }

            else if (_theme == (int)Themes.rwb)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0] - reel_adjust[machine][0]], reel_item[machine][1][paylines[pay][1] - reel_adjust[machine][1]], reel_item[machine][2][paylines[pay][2] - reel_adjust[machine][2]] };
                if (arr[0] == 1 && arr[1] == 2 && arr[2] == 3)
                {
                    score = _bet == 3 ? 10000 : _bet == 2 ? 4800 : 2400; type = Types.triple_seven_rwb; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 1 && arr[1] == 1 && arr[2] == 1)
                {
                    score = _bet == 3 ? 5000 : _bet == 2 ? 2400 : 1200; type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 2 && arr[1] == 2 && arr[2] == 2)
                {
                    score = 200 * _bet; type = Types.triple_seven_white; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 3 && arr[1] == 3 && arr[2] == 3)
                {
                    score = 150 * _bet; type = Types.triple_seven_blue; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 1 || arr[0] == 2 || arr[0] == 3) && (arr[1] == 1 || arr[1] == 2 || arr[1] == 3) && (arr[2] == 1 || arr[2] == 2 || arr[2] == 3))
                {
                    score = 80 * _bet; type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 6 && arr[1] == 5 && arr[2] == 4)
                {
                    score = 50 * _bet; type = Types.red_white_blue; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 4 && arr[1] == 4 && arr[2] == 4)
                {
                    score = 40 * _bet; type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 5 && arr[1] == 5 && arr[2] == 5)
                {
                    score = 25 * _bet; type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 1 || arr[0] == 6) && (arr[1] == 2 || arr[1] == 5) && (arr[2] == 3 || arr[2] == 4))
                {
                    score = 20 * _bet; type = Types.red_white_blue; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 6 && arr[1] == 6 && arr[2] == 6)
                {
                    score = 10 * _bet; type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[0] == 5 || arr[0] == 6) && (arr[1] == 4 || arr[1] == 5 || arr[1] == 6) && (arr[2] == 4 || arr[2] == 5 || arr[2] == 6))
                {
                    score = 5 * _bet; type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 1 || arr[0] == 6) && (arr[1] == 1 || arr[1] == 6) && (arr[2] == 1 || arr[2] == 6))
                {
                    score = 2 * _bet; type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 2 || arr[0] == 5) && (arr[1] == 2 || arr[1] == 5) && (arr[2] == 2 || arr[2] == 5))
                {
                    score = 2 * _bet; type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 4) && (arr[1] == 3 || arr[1] == 4) && (arr[2] == 3 || arr[2] == 4))
                {
                    score = 2 * _bet; type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 0 && arr[1] == 0 && arr[2] == 0)
                {
                    score = _bet; type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
            }

            else if (_theme == (int)Themes.x10)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0] - reel_adjust[machine][0]], reel_item[machine][1][paylines[pay][1] - reel_adjust[machine][1]], reel_item[machine][2][paylines[pay][2] - reel_adjust[machine][2]] };
                if (arr[0] == 1 && arr[1] == 1 && arr[2] == 1)
                {
                    score = _bet == 3 ? 25000 : _bet == 2 ? 10000 : 5000; type = Types.superx10; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 2 || arr[0] == 1) && (arr[1] == 2 || arr[1] == 1) && (arr[2] == 2 || arr[2] == 1))
                {
                    score = 50 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] / 10 == 3 || arr[0] == 1) && (arr[1] / 10 == 3 || arr[1] == 1) && (arr[2] / 10 == 3 || arr[2] == 1))
                {
                    score = 30 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] / 10 == 4 || arr[0] == 1) && (arr[1] / 10 == 4 || arr[1] == 1) && (arr[2] / 10 == 4 || arr[2] == 1))
                {
                    score = 20 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] / 10 == 5 || arr[0] == 1) && (arr[1] / 10 == 5 || arr[1] == 1) && (arr[2] / 10 == 5 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 6 || arr[0] == 1) && (arr[1] == 6 || arr[1] == 1) && (arr[2] == 6 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] / 10 == 3 || arr[0] / 10 == 4 || arr[0] / 10 == 5 || arr[0] == 1) && (arr[1] / 10 == 3 || arr[1] / 10 == 4 || arr[1] / 10 == 5 || arr[1] == 1) &&
                         (arr[2] / 10 == 3 || arr[2] / 10 == 4 || arr[2] / 10 == 5 || arr[2] == 1))
                {
                    score = 5 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 6 || arr[1] == 6 || arr[2] == 6)
                {
                    pos[0] = (arr[0] == 6 || arr[0] == 1 ? 1 : -1);
                    pos[1] = (arr[1] == 6 || arr[1] == 1 ? 1 : -1);
                    pos[2] = (arr[2] == 6 || arr[2] == 1 ? 1 : -1);

                    int t = (arr[0] == 6 ? 1 : 0) + (arr[1] == 6 ? 1 : 0) + (arr[2] == 6 ? 1 : 0);
                    score = (t == 2 ? 5 : 2) * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial;
                }
            }

            else if (_theme == (int)Themes.x50)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0] - reel_adjust[machine][0]], reel_item[machine][1][paylines[pay][1] - reel_adjust[machine][1]], reel_item[machine][2][paylines[pay][2] - reel_adjust[machine][2]] };
                if (arr[0] == 2 && arr[1] == 2 && (arr[2] == 2 || arr[2] == 1))
                {
                    score = (arr[2] == 1 && _bet == 2) ? 12500 : 80 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = (arr[2] == 1 ? Types.triple_cherry : Types.triple_seven_white); pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 2) && (arr[1] == 3 || arr[1] == 2) && (arr[2] == 3 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 60 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[0] == 2) && (arr[1] == 4 || arr[1] == 2) && (arr[2] == 4 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 50 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[0] == 3 || arr[0] == 2) && (arr[1] == 4 || arr[1] == 3 || arr[1] == 2) && (arr[2] == 4 || arr[2] == 3 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 40 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 2) && (arr[1] == 5 || arr[1] == 2) && (arr[2] == 5 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 30 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 6 || arr[0] == 2) && (arr[1] == 6 || arr[1] == 2) && (arr[2] == 6 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 20 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 7 || arr[0] == 2) && (arr[1] == 7 || arr[1] == 2) && (arr[2] == 7 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 8 || arr[0] == 2) && (arr[1] == 8 || arr[1] == 2) && (arr[2] == 8 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 6 || arr[0] == 7 || arr[0] == 2) && (arr[1] == 5 || arr[1] == 6 || arr[1] == 7 || arr[1] == 2) && (arr[2] == 5 || arr[2] == 6 || arr[2] == 7 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 5 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 8 || arr[0] == 2 || arr[1] == 8 || arr[1] == 2 || arr[2] == 8 || arr[2] == 2)
                {
                    pos[0] = (arr[0] == 8 || arr[0] == 2 ? 1 : -1);
                    pos[1] = (arr[1] == 8 || arr[1] == 2 ? 1 : -1);
                    pos[2] = (arr[2] == 8 || arr[2] == 2 ? 1 : -1);

                    int t = (arr[0] == 8 || arr[0] == 2 ? 1 : 0) + (arr[1] == 8 || arr[1] == 2 ? 1 : 0) + (arr[2] == 8 || arr[2] == 2 ? 1 : 0);
                    score = (t == 2 ? 5 : 2) * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial;
                }
                else if (arr[0] > 0 && arr[1] > 0 && arr[2] > 0)
                {
                    score = _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
            }

            else if (_theme == (int)Themes.x100)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0] - reel_adjust[machine][0]], reel_item[machine][1][paylines[pay][1] - reel_adjust[machine][1]], reel_item[machine][2][paylines[pay][2] - reel_adjust[machine][2]] };
                if (arr[0] == 2 && arr[1] == 2 && (arr[2] == 2 || arr[2] == 1))
                {
                    score = 50 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = (arr[2] == 1 ? Types.triple_cherry : Types.triple_seven_white); pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 2) && (arr[1] == 3 || arr[1] == 2) && (arr[2] == 3 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 30 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[0] == 2) && (arr[1] == 4 || arr[1] == 2) && (arr[2] == 4 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 25 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[0] == 3 || arr[0] == 2) && (arr[1] == 4 || arr[1] == 3 || arr[1] == 2) && (arr[2] == 4 || arr[2] == 3 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 20 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 2) && (arr[1] == 5 || arr[1] == 2) && (arr[2] == 5 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 20 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 6 || arr[0] == 2) && (arr[1] == 6 || arr[1] == 2) && (arr[2] == 6 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 15 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 7 || arr[0] == 2) && (arr[1] == 7 || arr[1] == 2) && (arr[2] == 7 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 8 || arr[0] == 2) && (arr[1] == 8 || arr[1] == 2) && (arr[2] == 8 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 8 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 6 || arr[0] == 7 || arr[0] == 2) && (arr[1] == 5 || arr[1] == 6 || arr[1] == 7 || arr[1] == 2) && (arr[2] == 5 || arr[2] == 6 || arr[2] == 7 || arr[2] == 2 || arr[2] == 1))
                {
                    score = 5 * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 8 || arr[0] == 2 || arr[1] == 8 || arr[1] == 2 || arr[2] == 8 || arr[2] == 2)
                {
                    int t = (arr[0] == 8 || arr[0] == 2 ? 1 : 0) + (arr[1] == 8 || arr[1] == 2 ? 1 : 0) + (arr[2] == 8 || arr[2] == 2 ? 1 : 0);
                    pos[0] = (arr[0] == 8 || arr[0] == 2 ? 1 : -1);
                    pos[1] = (arr[1] == 8 || arr[1] == 2 ? 1 : -1);
                    pos[2] = (arr[2] == 8 || arr[2] == 2 ? 1 : -1);
                    score = (t == 2 ? 4 : 2) * _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial;
                }
                else if (arr[0] > 0 && arr[1] > 0 && arr[2] > 0)
                {
                    score = _bet * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
            }

            else if (_theme == (int)Themes.triple9)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0] - reel_adjust[machine][0]], reel_item[machine][1][paylines[pay][1] - reel_adjust[machine][1]], reel_item[machine][2][paylines[pay][2] - reel_adjust[machine][2]] };
                if (arr[0] == 1 && arr[1] == 1 && arr[2] == 1)
                {
                    score = (_payline == PAYLINES ? 5000 : 2500); type = Types.super_triple__diamond; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 2 || arr[0] == 1) && (arr[1] == 2 || arr[1] == 1) && (arr[2] == 2 || arr[2] == 1))
                {
                    score = 100 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 1) && (arr[1] == 3 || arr[1] == 1) && (arr[2] == 3 || arr[2] == 1))
                {
                    score = 40 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[0] == 1) && (arr[1] == 4 || arr[1] == 1) && (arr[2] == 4 || arr[2] == 1))
                {
                    score = 20 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 1) && (arr[1] == 5 || arr[1] == 1) && (arr[2] == 5 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 4 || arr[0] == 5 || arr[0] == 1) && (arr[1] == 3 || arr[1] == 4 || arr[1] == 5 || arr[1] == 1) &&
                         (arr[2] == 3 || arr[2] == 4 || arr[2] == 5 || arr[2] == 1))
                {
                    score = 5 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 1 ? 1 : 0) + (arr[1] == 1 ? 1 : 0) + (arr[2] == 1 ? 1 : 0) == 2)
                {
                    score = 10 * _bet; type = Types.trivial; pos[0] = arr[0] == 1 ? 1 : -1; pos[1] = arr[1] == 1 ? 1 : -1; pos[2] = arr[2] == 1 ? 1 : -1;
                }
            }

            else if (_theme == (int)Themes.bigbonus)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0] - reel_adjust[machine][0]], reel_item[machine][1][paylines[pay][1] - reel_adjust[machine][1]], reel_item[machine][2][paylines[pay][2] - reel_adjust[machine][2]] };
                if (arr[0] == 1 && arr[1] == 1 && arr[2] == 1)
                {
                    score = 3000 * _bet; type = Types.super_triple__bonus; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 2 || arr[0] == 1) && (arr[1] == 2 || arr[1] == 1) && (arr[2] == 2 || arr[2] == 1))
                {
                    score = 60 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 1) && (arr[1] == 3 || arr[1] == 1) && (arr[2] == 3 || arr[2] == 1))
                {
                    score = 50 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 2 || arr[0] == 3 || arr[0] == 1) && (arr[1] == 2 || arr[1] == 3 || arr[1] == 1) && (arr[2] == 2 || arr[2] == 3 || arr[2] == 1))
                {
                    score = 40 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[0] == 1) && (arr[1] == 4 || arr[1] == 1) && (arr[2] == 4 || arr[2] == 1))
                {
                    score = 30 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 1) && (arr[1] == 5 || arr[1] == 1) && (arr[2] == 5 || arr[2] == 1))
                {
                    score = 20 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 6 || arr[0] == 1) && (arr[1] == 6 || arr[1] == 1) && (arr[2] == 6 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 7 || arr[0] == 1) && (arr[1] == 7 || arr[1] == 1) && (arr[2] == 7 || arr[2] == 1))
                {
                    score = 10 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 3 || arr[0] == 4 || arr[0] == 5 || arr[0] == 6 || arr[0] == 1) && (arr[1] == 3 || arr[1] == 4 || arr[1] == 5 || arr[1] == 6 || arr[1] == 1) &&
                         (arr[2] == 3 || arr[2] == 4 || arr[2] == 5 || arr[2] == 6 || arr[2] == 1))
                {
                    score = 5 * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 7 || arr[1] == 7 || arr[2] == 7)
                {
                    int t = (arr[0] == 7 ? 1 : 0) + (arr[1] == 7 ? 1 : 0) + (arr[2] == 7 ? 1 : 0);
                    score = (t == 2 ? 5 : 2) * _bet * (arr[0] == 1 ? MULTIPLE : 1) * (arr[1] == 1 ? MULTIPLE : 1) * (arr[2] == 1 ? MULTIPLE : 1); type = Types.trivial;
                    pos[0] = arr[0] == 7 || arr[0] == 1 ? 1 : -1;
                    pos[1] = arr[1] == 7 || arr[1] == 1 ? 1 : -1;
                    pos[2] = arr[2] == 7 || arr[2] == 1 ? 1 : -1;
                }
            }

            else if (_theme == (int)Themes.x2345)
            {
                int[] arr = new int[3] { reel_item[machine][0][paylines[pay][0] - reel_adjust[machine][0]], reel_item[machine][1][paylines[pay][1] - reel_adjust[machine][1]], reel_item[machine][2][paylines[pay][2] - reel_adjust[machine][2]] };
                if (arr[0] == 4 && arr[1] == 1 && arr[2] == 4)
                {
                    score = (pay == PAYLINES - 1 && _bet == MAX_BET) ? 50000 : 3000 * _bet; type = Types.superx5; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0] == 4 && (arr[1] == 2 || arr[1] == 3 || arr[1] == 4) && arr[2] == 4)
                {
                    score = (6 - arr[1]) * 500 * _bet; type = (Types)Enum.Parse(typeof(Types), "superx" + (6 - arr[1])); pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 5 || arr[0] == 4) && (arr[1] == 5 || arr[1] == 4 || arr[1] == 3 || arr[1] == 2 || arr[1] == 1) && (arr[2] == 5 || arr[2] == 4))
                {
                    score = 50 * _bet * (arr[0] == 4 ? 2 : 1) * (arr[1] < 5 ? (6 - arr[1]) : 1) * (arr[2] == 4 ? 2 : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 6 || arr[0] == 4) && (arr[1] == 6 || arr[1] == 4 || arr[1] == 3 || arr[1] == 2 || arr[1] == 1) && (arr[2] == 6 || arr[2] == 4))
                {
                    score = 40 * _bet * (arr[0] == 4 ? 2 : 1) * (arr[1] < 5 ? (6 - arr[1]) : 1) * (arr[2] == 4 ? 2 : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 6 || arr[0] == 5 || arr[0] == 4) && (arr[1] == 6 || arr[1] == 5 || arr[1] == 4 || arr[1] == 3 || arr[1] == 2 || arr[1] == 1) && (arr[2] == 6 || arr[2] == 5 || arr[2] == 4))
                {
                    score = 25 * _bet * (arr[0] == 4 ? 2 : 1) * (arr[1] < 5 ? (6 - arr[1]) : 1) * (arr[2] == 4 ? 2 : 1); type = Types.triple_seven_any; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 7 || arr[0] == 4) && (arr[1] == 7 || arr[1] == 4 || arr[1] == 3 || arr[1] == 2 || arr[1] == 1) && (arr[2] == 7 || arr[2] == 4))
                {
                    score = 30 * _bet * (arr[0] == 4 ? 2 : 1) * (arr[1] < 5 ? (6 - arr[1]) : 1) * (arr[2] == 4 ? 2 : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 8 || arr[0] == 4) && (arr[1] == 8 || arr[1] == 4 || arr[1] == 3 || arr[1] == 2 || arr[1] == 1) && (arr[2] == 8 || arr[2] == 4))
                {
                    score = 20 * _bet * (arr[0] == 4 ? 2 : 1) * (arr[1] < 5 ? (6 - arr[1]) : 1) * (arr[2] == 4 ? 2 : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 9 || arr[0] == 4) && (arr[1] == 9 || arr[1] == 4 || arr[1] == 3 || arr[1] == 2 || arr[1] == 1) && (arr[2] == 9 || arr[2] == 4))
                {
                    score = 10 * _bet * (arr[0] == 4 ? 2 : 1) * (arr[1] < 5 ? (6 - arr[1]) : 1) * (arr[2] == 4 ? 2 : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 9 || arr[0] == 8 || arr[0] == 7 || arr[0] == 6 || arr[0] == 4) && (arr[1] == 9 || arr[1] == 8 || arr[1] == 7 || arr[1] == 6 || arr[1] == 4 || arr[1] == 3 || arr[1] == 2 || arr[1] == 1) &&
                         (arr[2] == 9 || arr[2] == 8 || arr[2] == 7 || arr[2] == 6 || arr[2] == 4))
                {
                    score = 5 * _bet * (arr[0] == 4 ? 2 : 1) * (arr[1] < 5 ? (6 - arr[1]) : 1) * (arr[2] == 4 ? 2 : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0] == 4 || arr[2] == 4) && (arr[1] == 1 || arr[1] == 2 || arr[1] == 3))
                {
                    score = 4 * (6 - arr[1]) * _bet; type = Types.trivial; pos = new int[] { (arr[0] == 4 ? 1 : -1), 1, (arr[2] == 4 ? 1 : -1) };
                }
                else if (arr[1] == 1 || arr[1] == 2 || arr[1] == 3)
                {
                    score = (6 - arr[1]) * _bet; type = Types.trivial; pos = new int[] { -1, 1, -1 };
                }
                else if (arr[0] == 4 || arr[1] == 4 || arr[2] == 4)
                {
                    int t = (arr[0] == 4 ? 1 : 0) + (arr[1] == 4 ? 1 : 0) + (arr[2] == 4 ? 1 : 0);
                    score = (t == 2 ? 8 : 2) * _bet; type = Types.trivial; pos[0] = arr[0] == 4 ? 1 : -1; pos[1] = arr[1] == 4 ? 1 : -1; pos[2] = arr[2] == 4 ? 1 : -1;
                }
            }

            else if (_theme == (int)Themes.wildcherry)
            {
                int[][] arr = reel_item[machine];
                if (arr[0][1] == 1 && arr[1][1] == 1 && arr[2][1] == 1)
                {
                    score = _bet == 3 ? 5000 : _bet == 2 ? 2500 : 1000; type = Types.triple_cherry; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0][0] == 1 || arr[0][1] == 1 || arr[0][2] == 1) && (arr[1][0] == 1 || arr[1][1] == 1 || arr[1][2] == 1) && (arr[2][0] == 1 || arr[2][1] == 1 || arr[2][2] == 1))
                {
                    score = 80 * _bet; type = Types.triple_cherry; pos[0] = (arr[0][0] == 1 ? 0 : arr[0][1] == 1 ? 1 : arr[0][2] == 1 ? 2 : -1); pos[1] = (arr[1][0] == 1 ? 0 : arr[1][1] == 1 ? 1 : arr[1][2] == 1 ? 2 : -1); pos[2] = (arr[2][0] == 1 ? 0 : arr[2][1] == 1 ? 1 : arr[2][2] == 1 ? 2 : -1);
                }
                else if ((arr[0][1] == 2 || arr[0][1] == 1) && (arr[1][1] == 2 || arr[1][1] == 1) && (arr[2][1] == 2 || arr[2][1] == 1))
                {
                    score = 60 * _bet * (arr[0][1] == 1 ? MULTIPLE : 1) * (arr[1][1] == 1 ? MULTIPLE : 1) * (arr[2][1] == 1 ? MULTIPLE : 1); type = Types.triple_seven_red; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0][1] == 3 || arr[0][1] == 1) && (arr[1][1] == 3 || arr[1][1] == 1) && (arr[2][1] == 3 || arr[2][1] == 1))
                {
                    score = 40 * _bet * (arr[0][1] == 1 ? MULTIPLE : 1) * (arr[1][1] == 1 ? MULTIPLE : 1) * (arr[2][1] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0][1] == 4 || arr[0][1] == 1) && (arr[1][1] == 4 || arr[1][1] == 1) && (arr[2][1] == 4 || arr[2][1] == 1))
                {
                    score = 20 * _bet * (arr[0][1] == 1 ? MULTIPLE : 1) * (arr[1][1] == 1 ? MULTIPLE : 1) * (arr[2][1] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0][1] == 5 || arr[0][1] == 1) && (arr[1][1] == 5 || arr[1][1] == 1) && (arr[2][1] == 5 || arr[2][1] == 1))
                {
                    score = 10 * _bet * (arr[0][1] == 1 ? MULTIPLE : 1) * (arr[1][1] == 1 ? MULTIPLE : 1) * (arr[2][1] == 1 ? MULTIPLE : 1); type = Types.awesome; pos = new int[] { 1, 1, 1 };
                }
                else if ((arr[0][1] == 3 || arr[0][1] == 4 || arr[0][1] == 5 || arr[0][1] == 1) && (arr[1][1] == 3 || arr[1][1] == 4 || arr[1][1] == 5 || arr[1][1] == 1) && (arr[2][1] == 3 || arr[2][1] == 4 || arr[2][1] == 5 || arr[2][1] == 1))
                {
                    score = 5 * _bet * (arr[0][1] == 1 ? MULTIPLE : 1) * (arr[1][1] == 1 ? MULTIPLE : 1) * (arr[2][1] == 1 ? MULTIPLE : 1); type = Types.trivial; pos = new int[] { 1, 1, 1 };
                }
                else if (arr[0][0] == 1 || arr[0][1] == 1 || arr[0][2] == 1 || arr[1][0] == 1 || arr[1][1] == 1 || arr[1][2] == 1 || arr[2][0] == 1 || arr[2][1] == 1 || arr[2][2] == 1)
                {
                    int t = ((arr[0][0] == 1 || arr[0][1] == 1 || arr[0][2] == 1) ? 1 : 0) + ((arr[1][0] == 1 || arr[1][1] == 1 || arr[1][2] == 1) ? 1 : 0) + ((arr[2][0] == 1 || arr[2][1] == 1 || arr[2][2] == 1) ? 1 : 0);
                    score = (t == 2 ? 5 : 2) * _bet; type = Types.trivial; pos[0] = (arr[0][0] == 1 ? 0 : arr[0][1] == 1 ? 1 : arr[0][2] == 1 ? 2 : -1); pos[1] = (arr[1][0] == 1 ? 0 : arr[1][1] == 1 ? 1 : arr[1][2] == 1 ? 2 : -1); pos[2] = (arr[2][0] == 1 ? 0 : arr[2][1] == 1 ? 1 : arr[2][2] == 1 ? 2 : -1);
                }
            }

            win_machine[machine] += score;
            win_position[machine][pay] = pos;
            win_type[machine][pay] = type;

            if (win_type_name > type) { win_type_name = type; }
        }
    }
}
