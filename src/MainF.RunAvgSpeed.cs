/*
 * Runs the per-horse race arithmetic for the racing screen and prepares a replay.
 * CalHorseRunAvgSpeed is called once per horse per step with that step's speed. It adds the speed
 * and rank into one of up to five sectional buckets held in RunV. When the horse enters the next
 * section, it turns the previous bucket into averages and grants a pacing bonus. Once the horse
 * passes gRacLastDistance[4], a single pass reads the finished averages and adjusts
 * gRacRunCurTopPower and gRacHORMaxSpeed. ReadyReplay copies the recorded replay strings into this
 * class's l* arrays, resets gate and timing state, and then calls getReplayRunningValue.
 */
using UnityEngine;

public partial class MainF: MonoBehaviour
{
    /// <summary>
    /// Keeps running per-section sums for lHorseNo in RunV arrays indexed by horse number, and
    /// mutates them in place. Averages, pacing bonuses and the late-race boosts all depend on
    /// earlier calls having filled those sums, so the method must be called for every step of the
    /// run and in distance order.
    /// </summary>
    public virtual void CalHorseRunAvgSpeed(int lHorseNo, float lTempSpeed)
    {
        int section;
        section = 0;
        int sectionCount;
        sectionCount = 0;
        int leaderNo;
        leaderNo = 0;
        float powerBonus;
        powerBonus = 0;
        // Maps this horse's covered distance (gRacRunHor) to a section number. Adjacent bands
        // share their end values, and the first match wins, so 20000 falls in section 1, not 2.
        // Anything under 15000 stays section 0, so it is not accumulated.
        if (RunV.gRacDistance == 1000 || RunV.gRacDistance == 1400 || RunV.gRacDistance == 1800 || RunV.gRacDistance == 2200) {
            if (RunV.gRacRunHor[lHorseNo] >= 15000 && RunV.gRacRunHor[lHorseNo] <= 20000) {
                section = 1;
            } else if (RunV.gRacRunHor[lHorseNo] >= 20000 && RunV.gRacRunHor[lHorseNo] <= 60000) {
                section = 2;
            } else if (RunV.gRacRunHor[lHorseNo] >= 60000 && RunV.gRacRunHor[lHorseNo] <= 100000) {
                section = 3;
            } else if (RunV.gRacRunHor[lHorseNo] >= 100000 && RunV.gRacRunHor[lHorseNo] <= 140000) {
                section = 4;
            } else if (RunV.gRacRunHor[lHorseNo] >= 140000 && RunV.gRacRunHor[lHorseNo] <= 180000) {
                section = 5;
            } else if (RunV.gRacRunHor[lHorseNo] >= 180000 && RunV.gRacRunHor[lHorseNo] <= 220000) {
                section = 6;
            }
        } else if (RunV.gRacDistance == 1200 || RunV.gRacDistance == 1600 || RunV.gRacDistance == 2000 || RunV.gRacDistance == 2400) {
            if (RunV.gRacRunHor[lHorseNo] >= 15000 && RunV.gRacRunHor[lHorseNo] <= 40000) {
                section = 1;
            } else if (RunV.gRacRunHor[lHorseNo] >= 40000 && RunV.gRacRunHor[lHorseNo] <= 80000) {
                section = 2;
            } else if (RunV.gRacRunHor[lHorseNo] >= 80000 && RunV.gRacRunHor[lHorseNo] <= 120000) {
                section = 3;
            } else if (RunV.gRacRunHor[lHorseNo] >= 120000 && RunV.gRacRunHor[lHorseNo] <= 160000) {
                section = 4;
            } else if (RunV.gRacRunHor[lHorseNo] >= 160000 && RunV.gRacRunHor[lHorseNo] <= 200000) {
                section = 5;
            } else if (RunV.gRacRunHor[lHorseNo] >= 200000 && RunV.gRacRunHor[lHorseNo] <= 240000) {
                section = 6;
            }
        } else if (RunV.gRacDistance == 1650) {
            if (RunV.gRacRunHor[lHorseNo] >= 15000 && RunV.gRacRunHor[lHorseNo] <= 45000) {
                section = 1;
            } else if (RunV.gRacRunHor[lHorseNo] >= 45000 && RunV.gRacRunHor[lHorseNo] <= 85000) {
                section = 2;
            } else if (RunV.gRacRunHor[lHorseNo] >= 85000 && RunV.gRacRunHor[lHorseNo] <= 125000) {
                section = 3;
            } else if (RunV.gRacRunHor[lHorseNo] >= 125000 && RunV.gRacRunHor[lHorseNo] <= 165000) {
                section = 4;
            }
        }
        // Counts how many sections this race length records a speed status for. 1650 is caught by
        // the 1400–1650 branch, so it gets 4. Distances from 1201 to 1399 match nothing and keep
        // 0, which blocks the status writes for parts 3 to 5.
        if (RunV.gRacDistance >= 1000 && RunV.gRacDistance <= 1200) {
            sectionCount = 3;
        } else if (RunV.gRacDistance >= 1400 && RunV.gRacDistance <= 1650) {
            sectionCount = 4;
        } else if (RunV.gRacDistance >= 1650 && RunV.gRacDistance <= 2000) {
            sectionCount = 5;
        } else if (RunV.gRacDistance >= 2200) {
            sectionCount = 6;
        }
        // Inside the window from gRacRunDistance[4] to gRacLastDistance[4], nothing is accumulated
        // or finalized, whatever band the distance fell in.
        if (RunV.gRacRunHor[lHorseNo] >= RunV.gRacRunDistance[4] && RunV.gRacRunHor[lHorseNo] <= RunV.gRacLastDistance[4]) {
            section = 0;
        }
        // Each step adds the speed measured against a baseline of gRacHORMaxSpeed minus 130. With
        // max speed 500 the baseline is 370: a step at 380 adds +10, and a step at 360 adds −10.
        if (section == 1) {
            // Marks part 1 as started. Without this, CurPart stays 0 and section 2 would never
            // finalize part 1.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 0) {
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 1;
            }
            // The plain sum takes negative differences. The Fast sum below only collects steps
            // above the baseline, so it can only grow.
            RunV.gRacRunAvgSpeed1[lHorseNo] = RunV.gRacRunAvgSpeed1[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130) {
                RunV.gRacRunAvgSpeedFast1[lHorseNo] = RunV.gRacRunAvgSpeedFast1[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }
            // The rank from SortHorseHOR is summed every step. It is divided by the step count
            // only when the next section begins.
            RunV.gRacRunAvgPos1[lHorseNo] = RunV.gRacRunAvgPos1[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        } else if (section == 2) {
            // Runs only on the first step that finds the horse in section 2 while part 1 is still
            // open. The part counter must move up one step at a time for each later transition to
            // fire. Speed and position sums become averages, but the Fast sum stays a raw total.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 1) {
                // With zero steps recorded, the sums are left as they are rather than divided by
                // zero. The count is still reset for the new part.
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0) {
                    RunV.gRacRunAvgSpeed1[lHorseNo] = RunV.gRacRunAvgSpeed1[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos1[lHorseNo] = RunV.gRacRunAvgPos1[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }
                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 2;
                // A pacing point of 3 adds 20 to top power and a point of 1 adds 10. Any other
                // value adds nothing.
                int pacingPoint = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed1[lHorseNo], RunV.gRacRunAvgSpeedFast1[lHorseNo], RunV.gRacRunAvgPos1[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (pacingPoint == 3) powerBonus = 20;
                else if (pacingPoint == 1) powerBonus = 10;
                else powerBonus = 0;
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + powerBonus;
                RunV.gRacRunSpeedStatus1[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed1[lHorseNo], RunV.gRacRunAvgSpeedFast1[lHorseNo], RunV.gRacRunAvgPos1[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
            }
            // Part 2 starts with the same step that triggered the transition, so that step is the
            // first one counted in the new bucket.
            RunV.gRacRunAvgSpeed2[lHorseNo] = RunV.gRacRunAvgSpeed2[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130) {
                RunV.gRacRunAvgSpeedFast2[lHorseNo] = RunV.gRacRunAvgSpeedFast2[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }
            RunV.gRacRunAvgPos2[lHorseNo] = RunV.gRacRunAvgPos2[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        } else if (section == 3) {
            // Same close-and-open pattern: part 2 is averaged and rated here, and part 3 begins.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 2) {
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0) {
                    RunV.gRacRunAvgSpeed2[lHorseNo] = RunV.gRacRunAvgSpeed2[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos2[lHorseNo] = RunV.gRacRunAvgPos2[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }
                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 3;
                int pacingPoint = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed2[lHorseNo], RunV.gRacRunAvgSpeedFast2[lHorseNo], RunV.gRacRunAvgPos2[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (pacingPoint == 3) powerBonus = 20;
                else if (pacingPoint == 1) powerBonus = 10;
                else powerBonus = 0;
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + powerBonus;
                RunV.gRacRunSpeedStatus2[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed2[lHorseNo], RunV.gRacRunAvgSpeedFast2[lHorseNo], RunV.gRacRunAvgPos2[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
            }
            RunV.gRacRunAvgSpeed3[lHorseNo] = RunV.gRacRunAvgSpeed3[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130) {
                RunV.gRacRunAvgSpeedFast3[lHorseNo] = RunV.gRacRunAvgSpeedFast3[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }
            RunV.gRacRunAvgPos3[lHorseNo] = RunV.gRacRunAvgPos3[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        } else if (section == 4) {
            // Closes part 3 and opens part 4, with the same pacing bonus.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 3) {
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0) {
                    RunV.gRacRunAvgSpeed3[lHorseNo] = RunV.gRacRunAvgSpeed3[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos3[lHorseNo] = RunV.gRacRunAvgPos3[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }
                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 4;
                int pacingPoint = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed3[lHorseNo], RunV.gRacRunAvgSpeedFast3[lHorseNo], RunV.gRacRunAvgPos3[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (pacingPoint == 3) powerBonus = 20;
                else if (pacingPoint == 1) powerBonus = 10;
                else powerBonus = 0;
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + powerBonus;
                // Part 3's speed status is only written when the race length has at least four
                // sections, so shorter races leave gRacRunSpeedStatus3 untouched.
                if (sectionCount >= 4) {
                    RunV.gRacRunSpeedStatus3[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed3[lHorseNo], RunV.gRacRunAvgSpeedFast3[lHorseNo], RunV.gRacRunAvgPos3[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                }
            }
            RunV.gRacRunAvgSpeed4[lHorseNo] = RunV.gRacRunAvgSpeed4[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130) {
                RunV.gRacRunAvgSpeedFast4[lHorseNo] = RunV.gRacRunAvgSpeedFast4[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }
            RunV.gRacRunAvgPos4[lHorseNo] = RunV.gRacRunAvgPos4[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        } else if (section == 5) {
            // Closes part 4 and opens part 5.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 4) {
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0) {
                    RunV.gRacRunAvgSpeed4[lHorseNo] = RunV.gRacRunAvgSpeed4[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos4[lHorseNo] = RunV.gRacRunAvgPos4[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }
                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 5;
                int pacingPoint = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed4[lHorseNo], RunV.gRacRunAvgSpeedFast4[lHorseNo], RunV.gRacRunAvgPos4[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (pacingPoint == 3) powerBonus = 20;
                else if (pacingPoint == 1) powerBonus = 10;
                else powerBonus = 0;
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + powerBonus;
                // Part 4's status needs five or more sections, by the same rule as part 3.
                if (sectionCount >= 5) {
                    RunV.gRacRunSpeedStatus4[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed4[lHorseNo], RunV.gRacRunAvgSpeedFast4[lHorseNo], RunV.gRacRunAvgPos4[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                }
            }
            RunV.gRacRunAvgSpeed5[lHorseNo] = RunV.gRacRunAvgSpeed5[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            if (lTempSpeed > RunV.gRacHORMaxSpeed[lHorseNo] - 130) {
                RunV.gRacRunAvgSpeedFast5[lHorseNo] = RunV.gRacRunAvgSpeedFast5[lHorseNo] + (lTempSpeed - (RunV.gRacHORMaxSpeed[lHorseNo] - 130));
            }
            RunV.gRacRunAvgPos5[lHorseNo] = RunV.gRacRunAvgPos5[lHorseNo] + RunF.SortHorseHOR(lHorseNo);
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        } else if (section == 6) {
            // Section 6 closes part 5 and sets CurPart to 6. There is no sixth speed or position
            // bucket.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] == 5) {
                if (RunV.gRacRunAvgSpeedCount[lHorseNo] > 0) {
                    RunV.gRacRunAvgSpeed5[lHorseNo] = RunV.gRacRunAvgSpeed5[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                    RunV.gRacRunAvgPos5[lHorseNo] = RunV.gRacRunAvgPos5[lHorseNo] / RunV.gRacRunAvgSpeedCount[lHorseNo];
                }
                RunV.gRacRunAvgSpeedCount[lHorseNo] = 0;
                RunV.gRacRunAvgSpeedCurPart[lHorseNo] = 6;
                int pacingPoint = RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed5[lHorseNo], RunV.gRacRunAvgSpeedFast5[lHorseNo], RunV.gRacRunAvgPos5[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                if (pacingPoint == 3) powerBonus = 20;
                else if (pacingPoint == 1) powerBonus = 10;
                else powerBonus = 0;
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + powerBonus;
                if (sectionCount >= 6) {
                    RunV.gRacRunSpeedStatus5[lHorseNo] = RunF.getSpeedStatus(RunV.gRacRunAvgSpeed5[lHorseNo], RunV.gRacRunAvgSpeedFast5[lHorseNo], RunV.gRacRunAvgPos5[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                }
            }
            // Only the step count grows from here on. No later averaging in this method reads it
            // while CurPart is 6.
            RunV.gRacRunAvgSpeedCount[lHorseNo] = RunV.gRacRunAvgSpeedCount[lHorseNo] + 1;
        }
        // One-time late-race adjustment. gRacRunWind is set to at least 1 below, so later calls
        // skip this block once the horse is past gRacLastDistance[4].
        if (RunV.gRacRunWind[lHorseNo] == 0 && RunV.gRacRunHor[lHorseNo] > RunV.gRacLastDistance[4]) {
            int doneSections;
            doneSections = 0;
            int pacingSum;
            pacingSum = 0;
            float avgPos;
            avgPos = 0;
            bool neverFast;
            neverFast = false;
            int curPos;
            curPos = 0;
            // Only parts whose averages have already been finalized take part, meaning part k
            // counts once CurPart is at least k+1. The part still being filled is left out.
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 2) {
                doneSections = doneSections + 1;
                // Recomputes each part's pacing point from the same stored averages and Fast
                // totals that were used at its transition.
                pacingSum = pacingSum + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed1[lHorseNo], RunV.gRacRunAvgSpeedFast1[lHorseNo], RunV.gRacRunAvgPos1[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                avgPos = avgPos + RunV.gRacRunAvgPos1[lHorseNo];
            }
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 3) {
                doneSections = doneSections + 1;
                pacingSum = pacingSum + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed2[lHorseNo], RunV.gRacRunAvgSpeedFast2[lHorseNo], RunV.gRacRunAvgPos2[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                avgPos = avgPos + RunV.gRacRunAvgPos2[lHorseNo];
            }
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 4) {
                doneSections = doneSections + 1;
                pacingSum = pacingSum + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed3[lHorseNo], RunV.gRacRunAvgSpeedFast3[lHorseNo], RunV.gRacRunAvgPos3[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                avgPos = avgPos + RunV.gRacRunAvgPos3[lHorseNo];
            }
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 5) {
                doneSections = doneSections + 1;
                pacingSum = pacingSum + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed4[lHorseNo], RunV.gRacRunAvgSpeedFast4[lHorseNo], RunV.gRacRunAvgPos4[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                avgPos = avgPos + RunV.gRacRunAvgPos4[lHorseNo];
            }
            if (RunV.gRacRunAvgSpeedCurPart[lHorseNo] >= 6) {
                doneSections = doneSections + 1;
                pacingSum = pacingSum + RunF.getPacingStatusPoint(RunV.gRacRunAvgSpeed5[lHorseNo], RunV.gRacRunAvgSpeedFast5[lHorseNo], RunV.gRacRunAvgPos5[lHorseNo], RunV.gRacHORRMPos[lHorseNo]);
                avgPos = avgPos + RunV.gRacRunAvgPos5[lHorseNo];
            }
            // True only when no step in any of the five buckets ever ran above the baseline.
            if (RunV.gRacRunAvgSpeedFast1[lHorseNo] + RunV.gRacRunAvgSpeedFast2[lHorseNo] + RunV.gRacRunAvgSpeedFast3[lHorseNo] + RunV.gRacRunAvgSpeedFast4[lHorseNo] + RunV.gRacRunAvgSpeedFast5[lHorseNo] == 0) {
                neverFast = true;
            }
            // Takes the mean of the part averages. For example, parts with average ranks 3 and 5
            // give 4.
            avgPos = avgPos / doneSections;
            // Defaults to level 1. This also closes the one-time block for later calls.
            RunV.gRacRunWind[lHorseNo] = 1;
            // The pacing-based boosts apply only to horses whose gRacComputerControl flag is
            // false.
            if (!RunV.gRacComputerControl[lHorseNo]) {
                // Thresholds grow with the number of finished parts. For example, three parts with
                // pacingSum 8 reach level 3, and with 2 the level stays 1. Only 1 finished part
                // keeps level 1.
                if (doneSections == 2) {
                    if (pacingSum >= 6) {
                        RunV.gRacRunWind[lHorseNo] = 4;
                    } else if (pacingSum >= 4) {
                        RunV.gRacRunWind[lHorseNo] = 3;
                    } else if (pacingSum >= 2) {
                        RunV.gRacRunWind[lHorseNo] = 2;
                    }
                }
                else if (doneSections == 3) {
                    if (pacingSum >= 9) {
                        RunV.gRacRunWind[lHorseNo] = 4;
                    } else if (pacingSum >= 7) {
                        RunV.gRacRunWind[lHorseNo] = 3;
                    } else if (pacingSum >= 3) {
                        RunV.gRacRunWind[lHorseNo] = 2;
                    }
                }
                else if (doneSections == 4) {
                    if (pacingSum >= 12)
                    {
                        RunV.gRacRunWind[lHorseNo] = 4;
                    }
                    else if (pacingSum >= 8)
                    {
                        RunV.gRacRunWind[lHorseNo] = 3;
                    }
                    else if (pacingSum >= 4)
                    {
                        RunV.gRacRunWind[lHorseNo] = 2;
                    }
                }
                else if (doneSections == 5) {
                    if (pacingSum >= 13) {
                        RunV.gRacRunWind[lHorseNo] = 4;
                    }
                    else if (pacingSum >= 9)
                    {
                        RunV.gRacRunWind[lHorseNo] = 3;
                    }
                    else if (pacingSum >= 5)
                    {
                        RunV.gRacRunWind[lHorseNo] = 2;
                    }
                }
                // On races of 1200 or less, level 4 is capped to level 3.
                if (RunV.gRacDistance <= 1200 && RunV.gRacRunWind[lHorseNo] == 4) {
                  RunV.gRacRunWind[lHorseNo] = 3;
                }
                // The horse index returned by FindHorsePos(1). Its covered distance is measured
                // against this horse's for the gap boosts below.
                leaderNo = RunF.FindHorsePos(1);
                // Each level adds a fixed amount to top power: 60, 80, or 90 or 110 depending on
                // race length. A horse left at level 1 gains 30 only if it never ran above its
                // baseline.
                if (RunV.gRacRunWind[lHorseNo] == 2) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 60;
                } else if (RunV.gRacRunWind[lHorseNo] == 3) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 80;
                } else if (RunV.gRacRunWind[lHorseNo] == 4) {
                    if (RunV.gRacDistance <= 1400) {
                        RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 90;
                    } else {
                        RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 110;
                    }
                } else if (neverFast) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 30;
                }
                // The gap boost grows faster for higher running-method numbers. A gap of 2200
                // gives 40 under method 1 and 55 under method 4. A negative gap gives a negative
                // value. For methods outside 1–4, powerBonus keeps what earlier steps of this call
                // set.
                if (RunV.gRacHORRunningMethod[lHorseNo] == 1) {
                    powerBonus = Mathf.Floor((RunV.gRacRunHor[leaderNo] - RunV.gRacRunHor[lHorseNo]) / 55f);
                }
                else if (RunV.gRacHORRunningMethod[lHorseNo] == 2) {
                    powerBonus = Mathf.Floor((RunV.gRacRunHor[leaderNo] - RunV.gRacRunHor[lHorseNo]) / 50f);
                }
                else if (RunV.gRacHORRunningMethod[lHorseNo] == 3) {
                    powerBonus = Mathf.Floor((RunV.gRacRunHor[leaderNo] - RunV.gRacRunHor[lHorseNo]) / 45f);
                }
                else if (RunV.gRacHORRunningMethod[lHorseNo] == 4) {
                    powerBonus = Mathf.Floor((RunV.gRacRunHor[leaderNo] - RunV.gRacRunHor[lHorseNo]) / 40f);
                }
                // Only the upper end is clamped. For example, a gap of 12000 under method 4 gives
                // 300, which is cut to 200.
                if (powerBonus > 200) {
                    powerBonus = 200;
                }
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + powerBonus;
            }
            int speedBonus;
            speedBonus = 0;
            int gapBonus;
            gapBonus = 0;
            curPos = RunF.SortHorseHOR(lHorseNo);
            // Base max-speed increase by running method: 20, 25, 35 or 45. Any other method gives
            // 0.
            if (RunV.gRacHORRunningMethod[lHorseNo] == 1) {
                speedBonus = 20;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 2) {
                speedBonus = 25;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 3) {
                speedBonus = 35;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 4) {
                speedBonus = 45;
            }
            if (!RunV.gRacComputerControl[lHorseNo]) {
                // One step per 320 of gap, offset by −5 and capped at +5. A gap of 0 gives −5,
                // 1600 gives 0, and 3200 or more gives 5.
                gapBonus = (int) (-5 + Mathf.Floor((RunV.gRacRunHor[leaderNo] - RunV.gRacRunHor[lHorseNo]) / 320f));
                if (gapBonus > 5) {
                    gapBonus = 5;
                }
                speedBonus = speedBonus + gapBonus;
            }
            // Compares the floored average rank with gRacHORRMPos. Equal gives +5, one to three
            // places behind gives +10 to +20, and further behind gives +15. A rank ahead of
            // gRacHORRMPos adds nothing.
            if (Mathf.Floor(avgPos) == RunV.gRacHORRMPos[lHorseNo]) {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 5;
            } else if (Mathf.Floor(avgPos) == RunV.gRacHORRMPos[lHorseNo] + 1) {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 10;
            } else if (Mathf.Floor(avgPos) == RunV.gRacHORRMPos[lHorseNo] + 2) {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
            } else if (Mathf.Floor(avgPos) == RunV.gRacHORRMPos[lHorseNo] + 3) {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 20;
            } else if (Mathf.Floor(avgPos) > RunV.gRacHORRMPos[lHorseNo] + 3) {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
            }
            // For 1000 only, the average rank is scaled after the position boost but before the
            // max-speed and weather steps. For example, 6.5 becomes floor(4.33) = 4.
            if (RunV.gRacDistance == 1000 && avgPos > 0) {
                avgPos = Mathf.Floor(avgPos * 2 / 3);
            }
            // Max speed rises by the method bonus plus the floored average rank. For example, 500
            // + 25 + 4 = 529.
            RunV.gRacHORMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo] + speedBonus;
            RunV.gRacHORMaxSpeed[lHorseNo] = (int)(RunV.gRacHORMaxSpeed[lHorseNo] + Mathf.Floor(avgPos));
            int method1Count;
            method1Count = 0;
            int method2Count;
            method2Count = 0;
            int method3Count;
            method3Count = 0;
            int method4Count;
            method4Count = 0;
            float method1Bonus;
            method1Bonus = 0;
            float method2Bonus;
            method2Bonus = 0;
            float method3Bonus;
            method3Bonus = 0;
            float method4Bonus;
            method4Bonus = 0;
            int horseIdx;
            int horseMethod;
            // Counts how the whole field is split across running methods 1–4, using 1-based horse
            // numbers.
            for (horseIdx = 1; horseIdx <= RunV.gNoofRacingHorse; horseIdx++) {
                horseMethod = RunV.gRacHORRunningMethod[horseIdx];
                if (horseMethod == 1) {
                    method1Count = method1Count + 1;
                }
                else if (horseMethod == 2) {
                    method2Count = method2Count + 1; 
                }
                else if (horseMethod == 3) {
                    method3Count = method3Count + 1;
                }
                else if (horseMethod == 4) {
                    method4Count = method4Count + 1;
                }
            }
            // Bonus depends on how many horses use methods 1 or 2. With 1, 2 or 3 such horses,
            // methods 1 and 2 get 30, 20 or 10. With 11, 12 or 13 of them, methods 3 and 4 get 10,
            // 20 or 30. Other counts give no bonus.
            int firstAndSecondCount = method1Count + method2Count;
            if (firstAndSecondCount == 1) {
                method1Bonus = 30;
                method2Bonus = 30;
            } else if (firstAndSecondCount == 2) {
                method1Bonus = 20;
                method2Bonus = 20;
            } else if (firstAndSecondCount == 3) {
                method1Bonus = 10;
                method2Bonus = 10;
            } else if (firstAndSecondCount == 11) {
                method3Bonus = 10;
                method4Bonus = 10;
            } else if (firstAndSecondCount == 12) {
                method3Bonus = 20;
                method4Bonus = 20;
            } else if (firstAndSecondCount == 13) {
                method3Bonus = 30;
                method4Bonus = 30;
            }
            // Applies only the bonus for this horse's own running method.
            if (RunV.gRacHORRunningMethod[lHorseNo] == 1) {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + method1Bonus;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 2) {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + method2Bonus;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 3) {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + method3Bonus;
            }
            else if (RunV.gRacHORRunningMethod[lHorseNo] == 4) {
                RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + method4Bonus;
            }
            // Weather 1 rewards average ranks 1–6, weather 4 rewards ranks 7–14, and weather 6
            // rewards ranks 3–8. Each gives +10 to +20 by band. Weather 2, 3 and 5 add nothing.
            // These use the rank after the 1000 scaling.
            if (RunV.gRacWeather == 1) {
                float avgPosFloor = Mathf.Floor(avgPos);
                if (avgPosFloor == 1 || avgPosFloor == 2) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 20;
                } else if (avgPosFloor == 3 || avgPosFloor == 4) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
                } else if (avgPosFloor == 5 || avgPosFloor == 6) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 10;
                }
            } else if (RunV.gRacWeather == 2 || RunV.gRacWeather == 3) {
            } else if (RunV.gRacWeather == 4) {
                float avgPosFloor = Mathf.Floor(avgPos);
                if (avgPosFloor == 7 || avgPosFloor == 8) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 10;
                } else if (avgPosFloor == 9 || avgPosFloor == 10 || avgPosFloor == 11) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
                } else if (avgPosFloor == 12 || avgPosFloor == 13 || avgPosFloor == 14) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 20;
                }
            } else if (RunV.gRacWeather == 5) {
            } else if (RunV.gRacWeather == 6) {
                float avgPosFloor = Mathf.Floor(avgPos);
                if (avgPosFloor == 3 || avgPosFloor == 4) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 10;
                } else if (avgPosFloor == 5 || avgPosFloor == 6) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 15;
                } else if (avgPosFloor == 7 || avgPosFloor == 8) {
                    RunV.gRacRunCurTopPower[lHorseNo] = RunV.gRacRunCurTopPower[lHorseNo] + 20;
                }
            }
            // Copies the adjusted max speed into the running max speed.
            RunV.gRacRunCurMaxSpeed[lHorseNo] = RunV.gRacHORMaxSpeed[lHorseNo];
            // For computer-controlled horses in class 6, 7 or 8, top power is replaced rather than
            // added to. The new value is 800 plus a floored random 0–100, so every earlier bonus
            // is dropped. Both session branches use the same formula.
            if (RunV.gRacComputerControl[lHorseNo]) {
                if (RunV.gRacClass == 8) {
                    RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                } else if (RunV.gRacClass == 7) {
                    if (RunV.gRacSession == 2) {
                        RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                    } else {
                        RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                    }
                } else if (RunV.gRacClass == 6) {
                    if (RunV.gRacSession == 2) {
                        RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                    } else {
                        RunV.gRacRunCurTopPower[lHorseNo] = Mathf.Floor(Random.value * 100) + 800;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Switches the race into replay mode. It loads the recorded per-step strings, resets the gate,
    /// interval and per-horse tracking, then hands off to getReplayRunningValue.
    /// </summary>
    public virtual void ReadyReplay()
    {
        int replayIdx;
        replayIdx = 0;
        int horseIdx;
        horseIdx = 0;
        RunV.gRacControlView = false;
        RunV.gRacStatus = 5;
        // When slot 1 of both the horizontal and vertical strings is empty, no copy is made. In
        // that case the l* arrays keep their previous contents and gRacReplayCount is unchanged.
        if (RunV.gRacReplayHorStr[1] == string.Empty && RunV.gRacReplayVerStr[1] == string.Empty) {
        } else {
            // Copies from index 1 up to the length of gRacReplayHorStr, so every l* target array
            // and the other source arrays must be at least that long. Index 0 is not copied.
            for (replayIdx = 1; replayIdx < RunV.gRacReplayHorStr.Length; replayIdx++) {
                lRunReplayTime[replayIdx] = RunV.gRacReplayTime[replayIdx];
                lRunReplayHorStr[replayIdx] = RunV.gRacReplayHorStr[replayIdx];
                lRunReplayVerStr[replayIdx] = RunV.gRacReplayVerStr[replayIdx];
                lRunReplayImageNoStr[replayIdx] = RunV.gRacReplayImageNoStr[replayIdx];
                lRunReplayCurSpeedStr[replayIdx] = RunV.gRacReplayCurSpeedStr[replayIdx];
                lRunReplayMaxSpeedStr[replayIdx] = RunV.gRacReplayMaxSpeedStr[replayIdx];
            }
            // Playback restarts at the first recorded entry.
            RunV.gRacReplayCount = 1;
        }
        lGateDelateOK = false;
        RunV.gGateOpen = false;
        lGateHide = false;
        lGateColor = 0;
        // Replay stepping starts from gRacTimeFlag, with the turn and interval counters zeroed.
        lRunReplyInterval = RunV.gRacTimeFlag;
        lRunReplyTurn = 0;
        lRunInterval = 0;
        RunV.gRacCountDown = 5;
        // Clears each racing horse's hole and last-horizontal values so the replay does not start
        // from live-race values.
        for (horseIdx = 1; horseIdx <= RunV.gNoofRacingHorse; horseIdx++) {
            lHorseHoleCur[horseIdx] = 0;
            lOldHorseHor[horseIdx] = 0;
        }
        if (RunV.gViewerMode == 0 && RunV.gMainViewOpen) {
        }
        // Status is set to 6 before getReplayRunningValue runs, so that call sees the replay
        // state.
        RunV.gRacStatus = 6;
        getReplayRunningValue();
    }
}
