/*
 * Advances one horse by one tick of the race simulation, grouping the work into cycles of
 * gRacRunCount calls. When the per-horse countdown gRacRunRemindCount reaches zero, a cycle opens.
 * The queued user or computer action is turned into speed changes, top-power costs, image numbers
 * and left/right drift budgets. Speed limits and running-style pacing are then applied, and the
 * totals are split into per-tick quotients and remainders. Every call then spends one tick's share
 * of sideways and forward movement through RunF and counts down. All state sits in RunV arrays
 * indexed by horse number, plus the MainF fields lisRound, lTempAction, lWinAction and
 * lSpAddSpeed.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public partial class MainF : MonoBehaviour
{
	/// <summary>
	/// lHorseNo indexes every RunV per-horse array. With gRacRunCount 4, the first call finds the
	/// countdown at 0, resets it to 4 and moves the horse. The next calls see 3, 2 and 1, and
	/// CalFrontMove runs on the call at 1. After that call the countdown is 0 again, so each cycle
	/// spans four calls.
	/// </summary>
	public virtual void getHorsePosition(int lHorseNo)
	{
		float lTempSpeed;
		float lFcRound;
		float lSpeedMod;
		float lSpMod;
		float lSpeed;
		float lSpeed2;
		float lSpSpeed;
		long lRunAIDistance1;
		int lTempID;
		// lisRound is recomputed on every call and passed to ComputerControl and CalFrontMove. It
		// is true inside [gRacRoundDistance[1], [2]] on a 2000–2400 race, or inside
		// [gRacRoundDistance[3], [4]], and never on a 1000 race.
		lisRound = false;
		if (RunV.gRacDistance != 1000)
		{
			if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[1] || RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[2] || RunV.gRacDistance < 2000 || RunV.gRacDistance > 2400))
			{
				lisRound = true;
			}
			else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacRoundDistance[3] || RunV.gRacRunHor[lHorseNo] > RunV.gRacRoundDistance[4]))
			{
				lisRound = true;
			}
		}
		// Cycle opening runs only once the countdown is spent; drift budgets and collision values
		// are zeroed so this cycle's action rebuilds them.
		if (RunV.gRacRunRemindCount[lHorseNo] == 0)
		{
			// remind action
			RunV.gRacRunRemindCount[lHorseNo] = RunV.gRacRunCount;
			RunV.gRacRunRemindLeft[lHorseNo] = 0;
			RunV.gRacRunRemindRight[lHorseNo] = 0;
			RunV.gRacUserActionLRClick[lHorseNo] = 0;
			// The stop counter drops by one per cycle and is held at 0.
			RunV.gRacUserActionStopLR[lHorseNo]--;
			if (RunV.gRacUserActionStopLR[lHorseNo] < 0)
			{
				RunV.gRacUserActionStopLR[lHorseNo] = 0;
			}
			RunV.gRacRunLeftBoom[lHorseNo] = 0;
			RunV.gRacRunRightBoom[lHorseNo] = 0;
			// Actions are processed only before the finish. gRacRunHor is in hundredths of
			// gRacDistance units, so a 1200 race finishes at 120000.
			if (RunV.gRacRunHor[lHorseNo] < RunV.gRacDistance * 100)
			{
				// control
				RunF.ComputerControl(lHorseNo, lisRound, RunV.gRacComputerControl[lHorseNo]);
				// Only the last two queued characters are kept, so "11" means two taps in one
				// cycle. The first character selects the action, and the whole string is joined
				// with gRacUserActionPrev to detect a repeated tap.
				RunV.gRacUserAction[lHorseNo] = PubF.Right(RunV.gRacUserAction[lHorseNo], 2);
				// Image
				RunV.gRacRunImageNo[lHorseNo] = RunV.gRacUserImageNext[lHorseNo];
				if (RunV.gRacUserImageNext[lHorseNo] > 0) RunV.gRacUserImageNext[lHorseNo] = 0;
				// control action
				string lAction = PubF.Left(RunV.gRacUserAction[lHorseNo], 1);
				// With no action the marker becomes a space, so a tap in the next cycle cannot
				// pair with an older one to form a double.
				if (lAction == "")
				{
					RunV.gRacUserActionPrev[lHorseNo] = " ";
				}
				else if (lAction == "1") // 向前
				{
					// A forward double is either "11" queued this cycle or a single "1" following
					// a cycle whose marker ended in "1". A single after a plain push is not a
					// double, because a plain push clears the marker.
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					// lSpeedMod is the ceiling given to AddSpeed: the current max minus 50 up to
					// gRacRunDistance[4], and minus 80 beyond it.
					if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4]) lSpeedMod = RunV.gRacRunCurMaxSpeed[lHorseNo] - 50;
					else lSpeedMod = RunV.gRacRunCurMaxSpeed[lHorseNo] - 80;
					// last sprint
					if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4])
					{
						RunV.gRacRunImageNo[lHorseNo] = 3;
						RunF.AddSpeed(lHorseNo, 19 + Mathf.Floor(Random.value * 4), lSpeedMod);
						RunF.ReduceTopPower(lHorseNo, 5);
						RunV.gRacUserActionPrev[lHorseNo] = "11";
					}
					else if (PubF.Right(lTempAction, 2) == "11")
					{
						RunV.gRacRunImageNo[lHorseNo] = 3;
						RunF.AddSpeed(lHorseNo, 19 + Mathf.Floor(Random.value * 4), lSpeedMod);
						RunF.ReduceTopPower(lHorseNo, 5);
						RunV.gRacUserActionPrev[lHorseNo] = "11";
					}
					else
					{
						// Single push: strong before gRacFirstDistance[1], otherwise a boost of
						// about 4–6 for 1 top power. The marker is cleared, so the next single is
						// not a double.
						RunV.gRacRunImageNo[lHorseNo] = 2;
						if (RunV.gRacRunHor[lHorseNo] < RunV.gRacFirstDistance[1])
						{
							RunF.AddSpeed(lHorseNo, 19 + Mathf.Floor(Random.value * 4), lSpeedMod);
							RunF.ReduceTopPower(lHorseNo, 5);
						}
						else
						{
							RunF.AddSpeed(lHorseNo, 4 + Mathf.Floor(Random.value * 3), lSpeedMod);
							RunF.ReduceTopPower(lHorseNo, 1);
						}
						RunV.gRacUserActionPrev[lHorseNo] = "";
					}
				}
				else if (lAction == "2") // 向左
				{
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					// Left double tap gives image 6 held for 5 ticks and larger drift budgets; a
					// single tap gives image 5 for 3 ticks.
					if (PubF.Right(lTempAction, 2) == "22")
					{
						// The image is reassigned only when its hold has expired or a non-left
						// image is showing, so repeated left taps do not restart a running left
						// animation.
						if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 6 && RunV.gRacUserImagePrev[lHorseNo] != 5))
						{
							RunV.gRacRunImageNo[lHorseNo] = 6;
							RunV.gRacUserLeftImageCount[lHorseNo] = 5;
							RunV.gRacUserImagePrev[lHorseNo] = 6;
						}
						// Drift budget lFcRound is 100 from gRacRoundDistance[4] on,
						// speed-dependent inside [gRacControlLFStart, gRacControlLFEnd], and 80
						// elsewhere.
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4])
						{
							lFcRound = 100;
						}
						else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart || RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd))
						{
							// Example: gRacHORTurnRound 60 with current speed within 50 of the max
							// gives 30 + Floor(40/2) + 60 = 110, costing 5 top power.
							lFcRound = 30;
							lFcRound += Mathf.Floor((100 - RunV.gRacHORTurnRound[lHorseNo]) / 2f);
							if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 50)
							{
								lFcRound += 60;
							}
							else if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 100)
							{
								lFcRound += 50;
							}
							else
							{
								lFcRound += 40;
							}
							RunF.ReduceTopPower(lHorseNo, 5);
						}
						else
						{
							lFcRound = 80;
						}
						RunV.gRacUserActionPrev[lHorseNo] = "";
					}
					else
					{
						if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 5 && RunV.gRacUserImagePrev[lHorseNo] != 6))
						{
							RunV.gRacRunImageNo[lHorseNo] = 5;
							RunV.gRacUserLeftImageCount[lHorseNo] = 3;
							RunV.gRacUserImagePrev[lHorseNo] = 5;
						}
						// Single left tap budgets are 80, then 60 plus half the turn shortfall in
						// the control zone (2 top power), else 40.
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4])
						{
							lFcRound = 80;
						}
						else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart || RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd))
						{
							lFcRound = 60;
							lFcRound += Mathf.Floor((100 - RunV.gRacHORTurnRound[lHorseNo]) / 2f);
							RunF.ReduceTopPower(lHorseNo, 2);
						}
						else
						{
							lFcRound = 40;
						}
						RunV.gRacUserActionPrev[lHorseNo] = "";
					}
					// The budget adds to this cycle's left drift, which is later netted against
					// right drift and spread over the ticks.
					RunV.gRacRunRemindLeft[lHorseNo] += lFcRound;
					// The collision value is the part of lFcRound that CheckLeftHorse does not
					// return, banded below: under 10 gives 0, 10–20 gives 2, 21–40 gives 4, above
					// 40 gives 6. For example, 80 budgeted with 50 returned leaves 30, which gives
					// 4.
					RunV.gRacRunLeftBoom[lHorseNo] = (int)(lFcRound - RunF.CheckLeftHorse(lHorseNo, lFcRound));
					if (RunV.gRacRunLeftBoom[lHorseNo] >= 10 && RunV.gRacRunLeftBoom[lHorseNo] <= 20)
					{
						RunV.gRacRunLeftBoom[lHorseNo] = 2;
					}
					else if (RunV.gRacRunLeftBoom[lHorseNo] >= 20 && RunV.gRacRunLeftBoom[lHorseNo] <= 40)
					{
						RunV.gRacRunLeftBoom[lHorseNo] = 4;
					}
					else if (RunV.gRacRunLeftBoom[lHorseNo] >= 40 && RunV.gRacRunLeftBoom[lHorseNo] <= 60)
					{
						RunV.gRacRunLeftBoom[lHorseNo] = 6;
					}
					else if (RunV.gRacRunLeftBoom[lHorseNo] >= 60)
					{
						RunV.gRacRunLeftBoom[lHorseNo] = 6;
					}
					else
					{
						RunV.gRacRunLeftBoom[lHorseNo] = 0;
					}
				}
				else if (lAction == "3") // 向右
				{
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					// Right taps mirror left ones with images 8 (double, 5 ticks) and 7 (single, 3
					// ticks). In the control zone the budgets are a fixed 40 and 20, with no
					// turn-ability term.
					if (PubF.Right(lTempAction, 2) == "33")
					{
						if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 8 && RunV.gRacUserImagePrev[lHorseNo] != 7))
						{
							RunV.gRacRunImageNo[lHorseNo] = 8;
							RunV.gRacUserLeftImageCount[lHorseNo] = 5;
							RunV.gRacUserImagePrev[lHorseNo] = 8;
						}
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4])
						{
							lFcRound = 100;
						}
						else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart || RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd))
						{
							lFcRound = 40;
							RunF.ReduceTopPower(lHorseNo, 5);
						}
						else
						{
							lFcRound = 80;
						}
						RunV.gRacUserActionPrev[lHorseNo] = "";
					}
					else
					{
						if (RunV.gRacUserLeftImageCount[lHorseNo] == 0 || (RunV.gRacUserImagePrev[lHorseNo] != 7 && RunV.gRacUserImagePrev[lHorseNo] != 8))
						{
							RunV.gRacRunImageNo[lHorseNo] = 7;
							RunV.gRacUserLeftImageCount[lHorseNo] = 3;
							RunV.gRacUserImagePrev[lHorseNo] = 7;
						}
						if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRoundDistance[4])
						{
							lFcRound = 80;
						}
						else if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart || RunV.gRacRunHor[lHorseNo] > RunV.gRacControlLFEnd))
						{
							lFcRound = 20;
							RunF.ReduceTopPower(lHorseNo, 2);
						}
						else
						{
							lFcRound = 40;
						}
						RunV.gRacUserActionPrev[lHorseNo] = "";
					}
					// Right drift and its collision value are accumulated and banded exactly as on
					// the left, using CheckRightHorse.
					RunV.gRacRunRemindRight[lHorseNo] += lFcRound;
					RunV.gRacRunRightBoom[lHorseNo] = (int)(lFcRound - RunF.CheckRightHorse(lHorseNo, lFcRound));
					if (RunV.gRacRunRightBoom[lHorseNo] >= 10 && RunV.gRacRunRightBoom[lHorseNo] <= 20)
					{
						RunV.gRacRunRightBoom[lHorseNo] = 2;
					}
					else if (RunV.gRacRunRightBoom[lHorseNo] >= 20 && RunV.gRacRunRightBoom[lHorseNo] <= 40)
					{
						RunV.gRacRunRightBoom[lHorseNo] = 4;
					}
					else if (RunV.gRacRunRightBoom[lHorseNo] >= 40 && RunV.gRacRunRightBoom[lHorseNo] <= 60)
					{
						RunV.gRacRunRightBoom[lHorseNo] = 6;
					}
					else if (RunV.gRacRunRightBoom[lHorseNo] >= 60)
					{
						RunV.gRacRunRightBoom[lHorseNo] = 6;
					}
					else
					{
						RunV.gRacRunRightBoom[lHorseNo] = 0;
					}
				}
				else if (lAction == "4")
				{
					// case stop
					// win action
					lWinAction = false;
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					// A finishing pose is possible only for the leader (SortHorseHOR 1) at or past
					// gRacLastDistance[1], and only after a cycle whose marker was "55", "66" or
					// "11". The pose replaces the stop's braking.
					if (!(RunV.gRacRunHor[lHorseNo] < RunV.gRacLastDistance[1] || RunF.SortHorseHOR(lHorseNo) != 1))
					{
						if (RunV.gRacUserActionPrev[lHorseNo] == "55")
						{
							RunV.gRacRunImageNo[lHorseNo] = 20;
							lWinAction = true;
						}
						else if (RunV.gRacUserActionPrev[lHorseNo] == "66")
						{
							RunV.gRacRunImageNo[lHorseNo] = 21;
							lWinAction = true;
						}
						else if (RunV.gRacUserActionPrev[lHorseNo] == "11")
						{
							// After a push, image 22 is chosen only between 9000 and 10000 past
							// gRacLastDistance[1]; otherwise image 19 is used.
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[1] + 9000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacLastDistance[1] + 10000)
							{
								RunV.gRacRunImageNo[lHorseNo] = 22;
							}
							else
							{
								RunV.gRacRunImageNo[lHorseNo] = 19;
							}
							lWinAction = true;
						}
					}
					if (!lWinAction)
					{
						// Double stop shows image 4 for 3 ticks and counts in gRacRunClickStop. It
						// brakes by 4 in [gRacControlLFStart, gRacRunDistance[4]) or by about 8–10
						// before gRacRunDistance[3], at 10 top power. A single stop brakes 2 or 4
						// for 1.
						if (PubF.Right(lTempAction, 2) == "44")
						{
							RunV.gRacRunImageNo[lHorseNo] = 4;
							RunV.gRacUserLeftImageCount[lHorseNo] = 3;
							RunV.gRacUserImagePrev[lHorseNo] = 4;
							RunV.gRacRunClickStop[lHorseNo] = RunV.gRacRunClickStop[lHorseNo] + 1;
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4])
							{
								RunF.ReduceSpeed(lHorseNo, 4, 0);
							}
							else if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[3])
							{
								RunF.ReduceSpeed(lHorseNo, 8 + Mathf.Floor(Random.value * 3), 0);
							}
							RunF.ReduceTopPower(lHorseNo, 10);
							RunV.gRacUserActionPrev[lHorseNo] = "";
						}
						else
						{
							if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacControlLFStart && RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4])
							{
								RunF.ReduceSpeed(lHorseNo, 2, 0);
							}
							else if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[3])
							{
								RunF.ReduceSpeed(lHorseNo, 4, 0);
							}
							RunF.ReduceTopPower(lHorseNo, 1);
							RunV.gRacUserActionPrev[lHorseNo] = "";
						}
					}
				}
				else if (lAction == "5")
				{
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					// Action 5 counts as a double when tapped twice or right after a "6" marker.
					// The double passes the full gRacUserActionClickFlag to HorseClick and the
					// single a third of it. Switching from 6 costs an extra 5 or 3 top power.
					if (PubF.Right(lTempAction, 2) == "55" || PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "6")
					{
						RunV.gRacRunImageNo[lHorseNo] = 10;
						RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo], 2, 2);
						RunF.ReduceTopPower(lHorseNo, 10);
						if (PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "6")
						{
							RunF.ReduceTopPower(lHorseNo, 5);
						}
						RunV.gRacUserActionPrev[lHorseNo] = "55";
					}
					else
					{
						RunV.gRacRunImageNo[lHorseNo] = 9;
						RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo] / 3f, 2, 1);
						RunF.ReduceTopPower(lHorseNo, 7);
						if (PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "6")
						{
							RunF.ReduceTopPower(lHorseNo, 3);
						}
						RunV.gRacUserActionPrev[lHorseNo] = "5";
					}
				}
				else if (lAction == "6")
				{
					// Action 6 mirrors action 5 with images 12 and 11 and a third HorseClick
					// argument of 1. It costs extra when following a "5" marker.
					lTempAction = RunV.gRacUserActionPrev[lHorseNo] + RunV.gRacUserAction[lHorseNo];
					if (PubF.Right(lTempAction, 2) == "66" || PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "5")
					{
						RunV.gRacRunImageNo[lHorseNo] = 12;
						RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo], 1, 2);
						RunF.ReduceTopPower(lHorseNo, 10);
						if (PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "5")
						{
							RunF.ReduceTopPower(lHorseNo, 5);
						}
						RunV.gRacUserActionPrev[lHorseNo] = "66";
					}
					else
					{
						RunV.gRacRunImageNo[lHorseNo] = 11;
						RunF.HorseClick(lHorseNo, RunV.gRacUserActionClickFlag[lHorseNo] / 3f, 1, 1);
						RunF.ReduceTopPower(lHorseNo, 7);
						if (PubF.Right(RunV.gRacUserActionPrev[lHorseNo], 1) == "5")
						{
							RunF.ReduceTopPower(lHorseNo, 3);
						}
						RunV.gRacUserActionPrev[lHorseNo] = "6";
					}
				}
				// Keeps a rolling record of the last three marker characters; an empty marker adds
				// nothing.
				RunV.gRacUserActionClick[lHorseNo] = RunV.gRacUserActionClick[lHorseNo] + RunV.gRacUserActionPrev[lHorseNo];
				RunV.gRacUserActionClick[lHorseNo] = PubF.Right(RunV.gRacUserActionClick[lHorseNo], 3);
				// case no action
				if (PubF.Left(RunV.gRacUserAction[lHorseNo], 1) == "")
				{
					// 自動加速
					if (!(RunV.gRacRunHor[lHorseNo] <= 2000 || RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4]))
					{
						// Automatic acceleration when no tap is queued applies only strictly
						// between 2000 and gRacRunDistance[4], and only when
						// CheckFrontHorseDistance reports at least 520.
						lSpAddSpeed = 0;
						if (RunF.CheckFrontHorseDistance(lHorseNo) >= 520)
						{
							if (RunV.gRacHORRunningMethod[lHorseNo] == 1)
							{
								// All four running methods use 0.1 + (1 − gRacHORControl/100); for
								// example, control 70 gives 0.4. Any other method value starts
								// from 0.
								lSpAddSpeed = 0.1f + (1 - RunV.gRacHORControl[lHorseNo] / 100f);
							}
							else if (RunV.gRacHORRunningMethod[lHorseNo] == 2)
							{
								lSpAddSpeed = 0.1f + (1 - RunV.gRacHORControl[lHorseNo] / 100f);
							}
							else if (RunV.gRacHORRunningMethod[lHorseNo] == 3)
							{
								lSpAddSpeed = 0.1f + (1 - RunV.gRacHORControl[lHorseNo] / 100f);
							}
							else if (RunV.gRacHORRunningMethod[lHorseNo] == 4)
							{
								lSpAddSpeed = 0.1f + (1 - RunV.gRacHORControl[lHorseNo] / 100f);
							}
							// Adds 0.1 between gRacLastDistance[8] and the control zone. Before
							// the control zone, adds 0.2 (gRacRunVer above 164) or 0.4 when either
							// side check returns under 10. The total is capped at the current max
							// minus 80.
							if (RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[8] && RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart)
							{
								lSpAddSpeed += 0.1f;
							}
							if (RunV.gRacRunHor[lHorseNo] < RunV.gRacControlLFStart)
							{
								if (RunF.CheckRightHorse(lHorseNo, 10) < 10 || RunF.CheckLeftHorse(lHorseNo, 10) < 10)
								{
									if (RunV.gRacRunVer[lHorseNo] > 164)
									{
										lSpAddSpeed += 0.2f;
									}
									else
									{
										lSpAddSpeed += 0.4f;
									}
								}
							}
							if (lSpAddSpeed > 0)
							{
								RunF.AddSpeed(lHorseNo, lSpAddSpeed, RunV.gRacRunCurMaxSpeed[lHorseNo] - 80);
							}
						}
					}
				}
				lAction = PubF.Left(RunV.gRacUserAction[lHorseNo], 1);
				if (lAction == "1" || lAction == "5" || lAction == "6")
				{
				}
				else if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4])
				{
					// 自動減速
					if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacHORMaxSpeed[lHorseNo] - 80)
					{
						// Actions other than 1, 5 and 6, including none, brake 5 per cycle while
						// speed exceeds the horse's max minus 80 before gRacRunDistance[4]. Beyond
						// it they brake 20 while speed exceeds the current max minus 150.
						RunF.ReduceSpeed(lHorseNo, 5, 0);
					}
				}
				else
				{
					// 減速
					if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 150)
					{
						RunF.ReduceSpeed(lHorseNo, 20, 0);
					}
				}
				// The queue is consumed once per cycle, so taps arriving mid-cycle wait for the
				// next opening.
				RunV.gRacUserAction[lHorseNo] = "";
			}
			// timeend
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacDistance * 100 + 5000)
			{
				// Past the finish, speed is braked by 50 per cycle from 5000 beyond it, and
				// gRacRunWind is set to 1 from 10000 beyond.
				RunF.ReduceSpeed(lHorseNo, 50, 0);
			}
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacDistance * 100 + 10000)
			{
				RunV.gRacRunWind[lHorseNo] = 1;
			}
			RunF.BallOut(lHorseNo);
			// cal speed
			lSpeed = RunV.gRacRunCurMaxSpeed[lHorseNo];
			if (RunV.gRacRunHor[lHorseNo] < RunV.gRacRunDistance[4])
			{
				RunF.ChangeTopPowerDependonSpeed(lHorseNo);
			}
			RunF.ChangeMaxSpeedDependonTopPower(lHorseNo);
			// An exhausted power or top-power value costs 50 speed per cycle.
			if (RunV.gRacRunCurPower[lHorseNo] <= 0 || RunV.gRacRunCurTopPower[lHorseNo] <= 0)
			{
				RunF.ReduceSpeed(lHorseNo, 50, 0);
			}
			// The value given to the running average is current speed capped at max − 30, and
			// fixed at max − 30 from gRacLastDistance[4] on.
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[4])
			{
				lSpeed2 = RunV.gRacRunCurMaxSpeed[lHorseNo] - 30;
			}
			else if (RunV.gRacRunCurSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo] - 30)
			{
				lSpeed2 = RunV.gRacRunCurMaxSpeed[lHorseNo] - 30;
			}
			else
			{
				lSpeed2 = RunV.gRacRunCurSpeed[lHorseNo];
			}
			CalHorseRunAvgSpeed(lHorseNo, lSpeed2);
			// Current max is clamped to [gRacHORMaxSpeed − 500, gRacHORMaxSpeed]. If it changed,
			// current speed is reduced by old minus new; for example, 1500 → 1460 passes 40 to
			// ReduceSpeed.
			if (RunV.gRacRunCurMaxSpeed[lHorseNo] > RunV.gRacHORMaxSpeed[lHorseNo])
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo];
			}
			else if (RunV.gRacRunCurMaxSpeed[lHorseNo] <= (RunV.gRacHORMaxSpeed[lHorseNo] - 500))
			{
				RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] - 500;
			}
			if (lSpeed != RunV.gRacRunCurMaxSpeed[lHorseNo])
			{
				RunF.ReduceSpeed(lHorseNo, lSpeed - RunV.gRacRunCurMaxSpeed[lHorseNo], 0);
			}
			// This cycle's forward distance starts as current speed capped at the max;
			// ReduceSpeedRound then adjusts it by reference.
			RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunCurSpeed[lHorseNo];
			if (RunV.gRacRunRemindSpeed[lHorseNo] > RunV.gRacRunCurMaxSpeed[lHorseNo])
			{
				RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunCurMaxSpeed[lHorseNo];
			}
			RunF.ReduceSpeedRound(lHorseNo, ref RunV.gRacRunRemindSpeed[lHorseNo]);
			// FirstLeftTurn speed
			if (RunV.gRacDistance != 1000 && RunV.gRacRunHor[lHorseNo] >= 2000 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacFirstDistance[2])
			{
				// On the first turn (races other than 1000, between 2000 and
				// gRacFirstDistance[2]), right drift below a floor has the floor added once. The
				// floor is 50 on 1200, 60 on 1650 and 2000, and 10 otherwise.
				if (RunV.gRacDistance == 1200)
				{
					if (RunV.gRacRunRemindRight[lHorseNo] < 50)
					{
						RunV.gRacRunRemindRight[lHorseNo] += 50;
					}
				}
				else if (RunV.gRacDistance == 1650 || RunV.gRacDistance == 2000)
				{
					if (RunV.gRacRunRemindRight[lHorseNo] < 60)
					{
						RunV.gRacRunRemindRight[lHorseNo] += 60;
					}
				}
				else
				{
					if (RunV.gRacRunRemindRight[lHorseNo] < 10)
					{
						RunV.gRacRunRemindRight[lHorseNo] += 10;
					}
				}
			}
			// AI
			RunF.ReduceCurPower(lHorseNo, RunV.gRacRunRemindSpeed[lHorseNo]);
			// Counts down the image hold set by tap actions, once per cycle.
			if (RunV.gRacUserLeftImageCount[lHorseNo] > 0)
			{
				RunV.gRacUserLeftImageCount[lHorseNo] = RunV.gRacUserLeftImageCount[lHorseNo] - 1;
			}
			RunF.CalRightMove(lHorseNo, RunV.gRacRunRemindRight[lHorseNo], false, false);
			RunF.CalLeftMove(lHorseNo, RunV.gRacRunRemindLeft[lHorseNo], false, false);
			// After the move calculations, from gRacRunDistance[4] on, a pending right carry-over
			// is dropped whenever a left one is also pending.
			if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4] && RunV.gRacRunRemindLeftNext[lHorseNo] > 0 && RunV.gRacRunRemindRightNext[lHorseNo] > 0)
			{
				RunV.gRacRunRemindRightNext[lHorseNo] = 0;
			}
			// A pending forward bonus is added to the cycle's distance only up to
			// gRacRunDistance[4], then cleared.
			if (RunV.gRacRunRemindFrontNext[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunDistance[4])
			{
				RunV.gRacRunRemindSpeed[lHorseNo] += RunV.gRacRunRemindFrontNext[lHorseNo];
				RunV.gRacRunRemindFrontNext[lHorseNo] = 0;
			}
			// Running-style pacing: before distance D, the cycle's distance is blended toward
			// gRacHORMaxSpeed − 300 by lSpMod = (D − position)/D. D = base + 5000 −
			// gRacHORStarting/100·5000, where base is 1000 for method 1 and gRacFirstDistance[1] −
			// 3000, + 3000 or + 8000 for methods 2, 3, 4. For example, method 1 with starting 80
			// gives D = 2000.
			if (RunV.gRacHORRunningMethod[lHorseNo] == 1)
			{
				lRunAIDistance1 = (long)(1000 + (5000 - (RunV.gRacHORStarting[lHorseNo] / 100f * 5000)));
				if (RunV.gRacRunHor[lHorseNo] < lRunAIDistance1)
				{
					lSpMod = (lRunAIDistance1 - RunV.gRacRunHor[lHorseNo]) / lRunAIDistance1;
					RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 300)) * lSpMod;
				}
			}
			else if (RunV.gRacHORRunningMethod[lHorseNo] == 2)
			{
				lRunAIDistance1 = (long)(RunV.gRacFirstDistance[1] - 3000 + (5000 - (RunV.gRacHORStarting[lHorseNo] / 100f * 5000)));
				if (RunV.gRacRunHor[lHorseNo] < lRunAIDistance1)
				{
					lSpMod = (lRunAIDistance1 - RunV.gRacRunHor[lHorseNo]) / lRunAIDistance1;
					RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 300)) * lSpMod;
				}
			}
			else if (RunV.gRacHORRunningMethod[lHorseNo] == 3)
			{
				lRunAIDistance1 = (long)(RunV.gRacFirstDistance[1] + 3000 + (5000 - (RunV.gRacHORStarting[lHorseNo] / 100f * 5000)));
				if (RunV.gRacRunHor[lHorseNo] < lRunAIDistance1)
				{
					lSpMod = (lRunAIDistance1 - RunV.gRacRunHor[lHorseNo]) / lRunAIDistance1;
					RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 300)) * lSpMod;
				}
			}
			else if (RunV.gRacHORRunningMethod[lHorseNo] == 4)
			{
				lRunAIDistance1 = (long)(RunV.gRacFirstDistance[1] + 8000 + (5000 - (RunV.gRacHORStarting[lHorseNo] / 100f * 5000)));
				if (RunV.gRacRunHor[lHorseNo] < lRunAIDistance1)
				{
					lSpMod = (lRunAIDistance1 - RunV.gRacRunHor[lHorseNo]) / lRunAIDistance1;
					RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacRunRemindSpeed[lHorseNo] - (RunV.gRacHORMaxSpeed[lHorseNo] - 300)) * lSpMod;
				}
			}
			// Splits the cycle's distance into a per-tick quotient and remainder. For example, 250
			// with a count of 4 gives 62 and 2, so the ticks move 63, 63, 62, 62.
			if (RunV.gRacRunRemindSpeed[lHorseNo] > 0)
			{
				RunV.gRacRunRemindSpeedFlag[lHorseNo] = Mathf.Floor(RunV.gRacRunRemindSpeed[lHorseNo] / RunV.gRacRunRemindCount[lHorseNo]);
				RunV.gRacRunRemindSpeedMod[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] % RunV.gRacRunRemindCount[lHorseNo];
			}
			else
			{
				RunV.gRacRunRemindSpeedFlag[lHorseNo] = 0;
				RunV.gRacRunRemindSpeedMod[lHorseNo] = 0;
			}
			// Carried-over drift replaces this cycle's budget only when larger, and is cleared
			// either way.
			if (RunV.gRacRunRemindLeftNext[lHorseNo] > RunV.gRacRunRemindLeft[lHorseNo])
			{
				RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeftNext[lHorseNo];
			}
			RunV.gRacRunRemindLeftNext[lHorseNo] = 0;
			if (RunV.gRacRunRemindRightNext[lHorseNo] > RunV.gRacRunRemindRight[lHorseNo])
			{
				RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRightNext[lHorseNo];
			}
			RunV.gRacRunRemindRightNext[lHorseNo] = 0;
			// Opposite drifts cancel; for example, left 80 and right 30 leave left 50 and right 0.
			if (RunV.gRacRunRemindLeft[lHorseNo] > 0 && RunV.gRacRunRemindRight[lHorseNo] > 0)
			{
				if (RunV.gRacRunRemindLeft[lHorseNo] > RunV.gRacRunRemindRight[lHorseNo])
				{
					RunV.gRacRunRemindLeft[lHorseNo] -= RunV.gRacRunRemindRight[lHorseNo];
					RunV.gRacRunRemindRight[lHorseNo] = 0;
				}
				else if (RunV.gRacRunRemindRight[lHorseNo] > RunV.gRacRunRemindLeft[lHorseNo])
				{
					RunV.gRacRunRemindRight[lHorseNo] -= RunV.gRacRunRemindLeft[lHorseNo];
					RunV.gRacRunRemindLeft[lHorseNo] = 0;
				}
			}
			// Left and right drift are split per tick the same way as distance.
			if (RunV.gRacRunRemindLeft[lHorseNo] > 0)
			{
				RunV.gRacRunRemindLeftFlag[lHorseNo] = Mathf.Floor(RunV.gRacRunRemindLeft[lHorseNo] / RunV.gRacRunRemindCount[lHorseNo]);
				RunV.gRacRunRemindLeftMod[lHorseNo] = RunV.gRacRunRemindLeft[lHorseNo] % RunV.gRacRunRemindCount[lHorseNo];
			}
			else
			{
				RunV.gRacRunRemindLeftFlag[lHorseNo] = 0;
				RunV.gRacRunRemindLeftMod[lHorseNo] = 0;
			}
			if (RunV.gRacRunRemindRight[lHorseNo] > 0)
			{
				RunV.gRacRunRemindRightFlag[lHorseNo] = Mathf.Floor(RunV.gRacRunRemindRight[lHorseNo] / RunV.gRacRunRemindCount[lHorseNo]);
				RunV.gRacRunRemindRightMod[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] % RunV.gRacRunRemindCount[lHorseNo];
			}
			else
			{
				RunV.gRacRunRemindRightFlag[lHorseNo] = 0;
				RunV.gRacRunRemindRightMod[lHorseNo] = 0;
			}
		}
		// do remind
		if (RunV.gRacRunRemindLeft[lHorseNo] > 0)
		{
			// This per-tick step runs on every call. Left drift takes precedence, and each tick
			// takes the quotient plus 1 while any remainder is left.
			lSpSpeed = RunV.gRacRunRemindLeftFlag[lHorseNo];
			if (RunV.gRacRunRemindLeftMod[lHorseNo] > 0)
			{
				lSpSpeed += 1;
				RunV.gRacRunRemindLeftMod[lHorseNo] = RunV.gRacRunRemindLeftMod[lHorseNo] - 1;
			}
			RunV.gRacRunRemindLeft[lHorseNo] = RunV.gRacRunRemindLeft[lHorseNo] - lSpSpeed;
			if (lSpSpeed > 0)
			{
				RunF.HorseLeftMove(lHorseNo, lSpSpeed, false);
			}
		}
		else if (RunV.gRacRunRemindRight[lHorseNo] > 0)
		{
			lSpSpeed = RunV.gRacRunRemindRightFlag[lHorseNo];
			if (RunV.gRacRunRemindRightMod[lHorseNo] > 0)
			{
				lSpSpeed += 1;
				RunV.gRacRunRemindRightMod[lHorseNo] = RunV.gRacRunRemindRightMod[lHorseNo] - 1;
			}
			RunV.gRacRunRemindRight[lHorseNo] = RunV.gRacRunRemindRight[lHorseNo] - lSpSpeed;
			if (lSpSpeed > 0)
			{
				RunF.HorseRightMove(lHorseNo, lSpSpeed, false);
			}
		}
		// The forward share for this tick is removed from the cycle's remaining distance.
		lTempSpeed = RunV.gRacRunRemindSpeedFlag[lHorseNo];
		if (RunV.gRacRunRemindSpeedMod[lHorseNo] > 0)
		{
			lTempSpeed += 1;
			RunV.gRacRunRemindSpeedMod[lHorseNo] = RunV.gRacRunRemindSpeedMod[lHorseNo] - 1;
		}
		RunV.gRacRunRemindSpeed[lHorseNo] = RunV.gRacRunRemindSpeed[lHorseNo] - lTempSpeed;
		// CalFrontMove receives the last tick's share, on the final call of the cycle.
		if (RunV.gRacRunRemindCount[lHorseNo] == 1)
		{
			RunF.CalFrontMove(lHorseNo, lTempSpeed, lisRound);
		}
		// Last track add speed for 超手頭
		if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[2] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacDistance * 100)
		{
			// Final stretch, from gRacLastDistance[2] to the finish: horses listed in
			// gRacRunAIWinner get a paced forward step instead of the normal share. Once
			// gRacRunLast100Speed is set and the horse is past gRacLastDistance[1], the stored
			// step is reused.
			if (RunV.gRacRunLast100Speed[lHorseNo] > 0 && RunV.gRacRunHor[lHorseNo] >= RunV.gRacLastDistance[1])
			{
				lTempSpeed = RunV.gRacRunLast100Speed[lHorseNo];
			}
			else
			{
				// lRunAIDistance1 is reused as the tick count the first listed winner needs to
				// reach the finish: remaining distance divided by speed per tick (speed /
				// gRacRunCount). -10000000 marks it unset, and the loop acts only at the index
				// equal to gRacRunAIWinner[1].
				lRunAIDistance1 = -10000000;
				for (lTempID = 1; lTempID <= RunV.gNoofRacingHorse; ++lTempID)
				{
					if (lTempID == RunV.gRacRunAIWinner[1])
					{
						if (lRunAIDistance1 == -10000000 || Mathf.Floor((RunV.gRacDistance * 100 - RunV.gRacRunHor[RunV.gRacRunAIWinner[1]]) / (RunV.gRacRunCurSpeed[RunV.gRacRunAIWinner[1]] / RunV.gRacRunCount)) < lRunAIDistance1)
						{
							lRunAIDistance1 = (int)Mathf.Floor((RunV.gRacDistance * 100 - RunV.gRacRunHor[RunV.gRacRunAIWinner[1]]) / (RunV.gRacRunCurSpeed[RunV.gRacRunAIWinner[1]] / RunV.gRacRunCount));
						}
					}
				}
				// Each listed horse is paced to cover the remaining distance plus its offset in
				// that many ticks, capped at 100. The offset is gRacRunAIWinnerTempDis up to
				// gRacRunAIWinnerStart and gRacRunAIWinnerDis after. For example, finish 120000,
				// position 118000, offset 0 and 40 ticks give 50.
				if (lRunAIDistance1 > 0)
				{
					for (lTempID = 1; lTempID <= RunV.gNoofRacingHorse; ++lTempID)
					{
						if (lHorseNo == RunV.gRacRunAIWinner[lTempID])
						{
							if (RunV.gRacRunHor[lHorseNo] <= RunV.gRacRunAIWinnerStart[lTempID])
							{
								lTempSpeed = (RunV.gRacDistance * 100 + RunV.gRacRunAIWinnerTempDis[lTempID] - RunV.gRacRunHor[lHorseNo]) / lRunAIDistance1;
							}
							else
							{
								lTempSpeed = (RunV.gRacDistance * 100 + RunV.gRacRunAIWinnerDis[lTempID] - RunV.gRacRunHor[lHorseNo]) / lRunAIDistance1;
							}
							if (lTempSpeed > 100)
							{
								lTempSpeed = 100;
							}
							RunV.gRacRunLast100Speed[lHorseNo] = (long)lTempSpeed;
							break;
						}
					}
				}
			}
		}
		// The step applied here may be the paced value rather than the share already subtracted
		// from gRacRunRemindSpeed.
		RunF.HorseFrontMove(lHorseNo, lTempSpeed);
		// When this countdown reaches 0, the next call opens a new cycle.
		RunV.gRacRunRemindCount[lHorseNo] = RunV.gRacRunRemindCount[lHorseNo] - 1;
	}
}
