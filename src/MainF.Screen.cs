/*
 * Handles taps on the race screen, draws a scrolling minimap of horse positions during the race,
 * and records each horse's finishing place. After the race, CheckInputButton uses lPressHold as a
 * tap cooldown and steps lFinishStep through crediting and level updates. At step 4 it saves
 * credits, horse results and, if changed, menu setup, then loads the main menu and sets lExit so
 * no further input is handled. Before the results photo is shown, it toggles sound and speech
 * instead.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	public virtual void CheckInputButton()
	{
		Event e = Event.current;
		// lPressHold counts down by elapsed time; while it is positive, taps on the photo screen
		// are ignored.
		if (lPressHold > 0)
		{
			lPressHold -= RunV.gTimeElapsed;
		}
		if (!lExit)
		{
			// -100 marks "no press"; the tap test further down relies on it to tell a real tap
			// from none.
			lPressPos.x = -100f;
			lPressPos.y = -100f;
			if (Input.GetMouseButton(0))
			{
				lPressPos.x = e.mousePosition.x;
				lPressPos.y = e.mousePosition.y;
			}
			else
			{
				PubF.gButLastStr = string.Empty;
				PubF.gButInterval = 0;
			}
			isPress = false;
			// lShowPhoto selects the post-race results branch; otherwise only the sound and speech
			// toggles are live.
			if (lShowPhoto && lPressHold <= 0)
			{
				if (MenuF.gPostStatus <= 0 && FacebookAndroid.gFBLoginStatus == 0)
				{
					if (!isPress)
					{
						if (MenuF.gPostStatus == 0)
						{
							if (PubF.isButton(ButFacebook, lPressPos.x, lPressPos.y, "ButFacebook", RunV.gTimeElapsed))
							{
								MenuF.gPostStatus = 1;
								// A two-second hold after the Facebook button keeps that same
								// touch from also advancing the finish step.
								lPressHold = 2000f;
								isPress = true;
							}
						}
					}
					// Any other tap advances the results sequence and starts a one-second cooldown
					// before the next one.
					if (!isPress && lPressPos.x != -100f)
					{
						lPressHold = 1000f;
						if (lFinishStep == 1)
						{
							MenuF.AddCredits(lUserTotalTemp);
							lUserTotalTemp = 0L;
						}
						else if (lFinishStep == 2)
						{
							lCurLevelPer = lNewLevelPer;
							lCurLevel = lNewLevel;
						}
						else if (lFinishStep == 3)
						{
							MenuF.AddCredits(lLevelUpCredits);
							lLevelUpCredits = 0;
							// Step 3 falls straight through to step 4 on the same tap, so the
							// level-up credits are saved and the scene exits at once.
							lFinishStep = 4;
						}
						if (lFinishStep == 4)
						{
							MenuF.SaveCredits();
							SaveHorseResult();
							if (lSaveMenuSetup)
							{
								lSaveMenuSetup = false;
								MenuF.SaveMenuSetup();
							}
							// lExit is set after the scene load so later frames skip all input
							// handling.
							Application.LoadLevel("MainMenu");
							lExit = true;
						}
					}
				}
			}
			else
			{
				// The speaker toggle is only tested when gLang is 2.
				if (RunV.gLang == 2)
				{
					if (!isPress)
					{
						if (PubF.isButton(ButSpeakOnOff, lPressPos.x, lPressPos.y, "SpeakOnOff", RunV.gTimeElapsed))
						{
							lSaveMenuSetup = true;
							if (SoundF.gStopSpeaker == 1)
							{
								SoundF.gStopSpeaker = 0;
							}
							else
							{
								SoundF.gStopSpeaker = 1;
								// Muting speech also stops audio source 3 at once.
								SoundF.AudSource[3].Stop();
							}
							isPress = true;
						}
					}
				}
				if (!isPress)
				{
					if (PubF.isButton(ButSoundOnOff, lPressPos.x, lPressPos.y, "SoundOnOff", RunV.gTimeElapsed))
					{
						lSaveMenuSetup = true;
						if (SoundF.gStopSound == 0)
						{
							// Muting sound stops sources 0 to 2 at once.
							SoundF.gStopSound = 1;
							SoundF.AudSource[0].Stop();
							SoundF.AudSource[1].Stop();
							SoundF.AudSource[2].Stop();
						}
						else
						{
							SoundF.gStopSound = 0;
						}
						isPress = true;
					}
				}
			}
		}
	}

	public virtual void Draw_MiniMap()
	{
		if (RunV.gRacStatus == 8)
		{
			// Drawing stops once the horse in the last sorted slot reaches the finish; positions
			// use units of race distance times 100.
			if (RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse]] >= RunV.gRacDistance * 100)
			{
				return;
			}
			int lMeter = 0;
			int lMarkNo = 0;
			int lHorseNo = 0;
			float lOffset = 0;
			float lLeadHor = 0;
			bool lNearFinish = false;
			float lX = 0;
			float lY = 0;
			float lDistance = 0;
			float lMineX = 0;
			float lMineY = 0;
			// The view follows the leader but is pinned at 6600 early in the race and, within 20
			// of the finish, fixed at the finish plus 10, with the offset base switched to 9600.
			lLeadHor = RunV.gRacRunHor[RunV.gRacRunSortHor[1]];
			if (lLeadHor >= 6600)
			{
				if (lLeadHor >= (RunV.gRacDistance - 20) * 100)
				{
					lLeadHor = (RunV.gRacDistance + 10) * 100;
					lNearFinish = true;
				}
			}
			else
			{
				lLeadHor = 6600f;
			}
			PubF.DrawSimpleTexture(TexMM_BG, 0, 0);
			for (lMeter = 0; lMeter <= RunV.gRacDistance; lMeter += 20)
			{
				lDistance = RunV.gRacDistance - lMeter;
				if (lDistance >= 0)
				{
					if (lNearFinish)
					{
						// x = 958 - (pos - (lead - 6600)) * 2 / 20. For example, a point at lead -
						// 6600 lands on x = 958 at the right edge, and the leader itself lands at
						// x = 958 - 660 = 298.
						lOffset = (lDistance * 100 - (lLeadHor - 9600)) * 2;
					}
					else
					{
						lOffset = (lDistance * 100 - (lLeadHor - 6600)) * 2;
					}
					lX = 958 - PubF.Int(lOffset / 20);
					if (lX > 958)
					{
						lX = 958;
					}
					if (lX >= 20)
					{
						if (lX < 958)
						{
							PubF.DrawSimpleTexture(TexMM_Line, (int)lX, 13);
						}
					}
				}
			}
			// Marker 1 sits 100 before the finish, marker 2 200 before, then markers 3 to 13 step
			// back by 200 from 400 to 2400; negative distances are skipped.
			for (lMarkNo = 1; lMarkNo < TexMM_Distance.Length; lMarkNo++)
			{
				if (lMarkNo == 1)
				{
					lDistance = RunV.gRacDistance - 100;
				}
				else if (lMarkNo == 2)
				{
					lDistance = RunV.gRacDistance - 200;
				}
				else if (lMarkNo == 3)
				{
					lDistance = RunV.gRacDistance - 400;
				}
				else if (lMarkNo == 4)
				{
					lDistance = RunV.gRacDistance - 600;
				}
				else if (lMarkNo == 5)
				{
					lDistance = RunV.gRacDistance - 800;
				}
				else if (lMarkNo == 6)
				{
					lDistance = RunV.gRacDistance - 1000;
				}
				else if (lMarkNo == 7)
				{
					lDistance = RunV.gRacDistance - 1200;
				}
				else if (lMarkNo == 8)
				{
					lDistance = RunV.gRacDistance - 1400;
				}
				else if (lMarkNo == 9)
				{
					lDistance = RunV.gRacDistance - 1600;
				}
				else if (lMarkNo == 10)
				{
					lDistance = RunV.gRacDistance - 1800;
				}
				else if (lMarkNo == 11)
				{
					lDistance = RunV.gRacDistance - 2000;
				}
				else if (lMarkNo == 12)
				{
					lDistance = RunV.gRacDistance - 2200;
				}
				else if (lMarkNo == 13)
				{
					lDistance = RunV.gRacDistance - 2400;
				}
				if (lDistance >= 0)
				{
					if (lNearFinish)
					{
						lOffset = (lDistance * 100 - (lLeadHor - 9600)) * 2;
					}
					else
					{
						lOffset = (lDistance * 100 - (lLeadHor - 6600)) * 2;
					}
					lX = 944 - PubF.Int(lOffset / 20);
					if (lX > 944)
					{
						lX = 944;
					}
					if (lX >= 12)
					{
						if (lX < 944)
						{
							PubF.DrawSimpleTexture(TexMM_Distance[lMarkNo], (int)lX, 20);
						}
					}
				}
			}
			for (lHorseNo = 1; lHorseNo <= RunV.gNoofRacingHorse; lHorseNo++)
			{
				if (lNearFinish)
				{
					lOffset = (RunV.gRacRunHor[lHorseNo] - (lLeadHor - 9600)) * 2;
				}
				else
				{
					lOffset = (RunV.gRacRunHor[lHorseNo] - (lLeadHor - 6600)) * 2;
				}
				lX = 960 - TexMM_Mine.width - 4 - PubF.Int(lOffset / 20);
				if (lX > 960 - TexMM_Mine.width - 4)
				{
					lX = 960 - TexMM_Mine.width - 4;
				}
				// Lateral position is scaled by 39 for a 1000 race; otherwise it is scaled by 16
				// and capped at 64.
				if (RunV.gRacDistance == 1000)
				{
					lY = PubF.Int(RunV.gRacRunVer[lHorseNo] / 39) + 9;
				}
				else
				{
					lY = PubF.Int(RunV.gRacRunVer[lHorseNo] / 16) + 9;
					if (lY > 64)
					{
						lY = 64;
					}
				}
				// The focus horse is only recorded here and drawn after the loop, so it is painted
				// on top of the others.
				if (lHorseNo == lRunViewerFocusHorse)
				{
					lMineX = lX;
					lMineY = lY;
				}
				else if (lX > 0)
				{
					if (RunV.gRacRunWind[lHorseNo] <= 2)
					{
						PubF.DrawSimpleTexture(TexMM_OtherP, (int)(20 + lX), (int)lY);
					}
					PubF.DrawSimpleTexture(TexMM_No[lHorseNo], (int)(20 + lX), (int)lY);
				}
			}
			if (lRunViewerFocusHorse > 0)
			{
				if (RunV.gRacRunWind[lRunViewerFocusHorse] <= 2)
				{
					PubF.DrawSimpleTexture(TexMM_Mine, (int)(20 + lMineX), (int)lMineY);
				}
				PubF.DrawSimpleTexture(TexMM_No[lRunViewerFocusHorse], (int)(20 + lMineX), (int)lMineY);
			}
		}
	}

	public virtual void SaveHorseResult()
	{
		int lPlace = 0;
		int lHorseNo = 0;
		string lPrevResult = null;
		for (lPlace = 1; lPlace <= RunV.gNoofRacingHorse; lPlace++)
		{
			// gRacRunResult maps a place to a horse slot, and the stored key uses that horse's
			// gRacHORID.
			lHorseNo = RunV.gRacRunResult[lPlace];
			lPrevResult = PlayerPrefs.GetString("R" + RunV.gRacHORID[lHorseNo].ToString(), string.Empty);
			// The newest place is prepended and the text is cut to five characters, so "3121" plus
			// a second place becomes "23121", and then a first place gives "12312".
			PlayerPrefs.SetString("R" + RunV.gRacHORID[lHorseNo].ToString(), PubF.Left(lPlace.ToString() + lPrevResult, 5));
		}
		PlayerPrefs.Save();
	}
}
