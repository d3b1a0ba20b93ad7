using System;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class MainF : MonoBehaviour
{
	public virtual void CheckInputButton()
	{
		Event e = Event.current;
		if (lPressHold > 0)
		{
			lPressHold -= RunV.gTimeElapsed;
		}
		if (!lExit)
		{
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
								lPressHold = 2000f;
								isPress = true;
							}
						}
					}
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
							Application.LoadLevel("MainMenu");
							lExit = true;
						}
					}
				}
			}
			else
			{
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
			if (RunV.gRacRunHor[RunV.gRacRunSortHor[RunV.gNoofRacingHorse]] >= RunV.gRacDistance * 100)
			{
				return;
			}
			int num = default(int);
			int num2 = default(int);
			float num3 = default(float);
			float num5 = default(float);
			bool flag2 = default(bool);
			float num6 = default(float);
			float num7 = default(float);
			float num8 = default(float);
			float num9 = default(float);
			float num10 = default(float);
			flag2 = false;
			num5 = RunV.gRacRunHor[RunV.gRacRunSortHor[1]];
			if (num5 >= 6600)
			{
				if (num5 >= (RunV.gRacDistance - 20) * 100)
				{
					num5 = (RunV.gRacDistance + 10) * 100;
					flag2 = true;
				}
			}
			else
			{
				num5 = 6600f;
			}
			PubF.DrawSimpleTexture(TexMM_BG, 0, 0);
			for (num = 0; num <= RunV.gRacDistance; num += 20)
			{
				num8 = RunV.gRacDistance - num;
				if (num8 >= 0)
				{
					if (flag2)
					{
						num3 = (num8 * 100 - (num5 - 9600)) * 2;
					}
					else
					{
						num3 = (num8 * 100 - (num5 - 6600)) * 2;
					}
					num6 = 958 - PubF.Int(num3 / 20);
					if (num6 > 958)
					{
						num6 = 958;
					}
					if (num6 >= 20)
					{
						if (num6 < 958)
						{
							PubF.DrawSimpleTexture(TexMM_Line, (int)num6, 13);
						}
					}
				}
			}
			for (num = 1; num < TexMM_Distance.Length; num++)
			{
				int num11 = num;
				if (num11 == 1)
				{
					num8 = RunV.gRacDistance - 100;
				}
				else if (num11 == 2)
				{
					num8 = RunV.gRacDistance - 200;
				}
				else if (num11 == 3)
				{
					num8 = RunV.gRacDistance - 400;
				}
				else if (num11 == 4)
				{
					num8 = RunV.gRacDistance - 600;
				}
				else if (num11 == 5)
				{
					num8 = RunV.gRacDistance - 800;
				}
				else if (num11 == 6)
				{
					num8 = RunV.gRacDistance - 1000;
				}
				else if (num11 == 7)
				{
					num8 = RunV.gRacDistance - 1200;
				}
				else if (num11 == 8)
				{
					num8 = RunV.gRacDistance - 1400;
				}
				else if (num11 == 9)
				{
					num8 = RunV.gRacDistance - 1600;
				}
				else if (num11 == 10)
				{
					num8 = RunV.gRacDistance - 1800;
				}
				else if (num11 == 11)
				{
					num8 = RunV.gRacDistance - 2000;
				}
				else if (num11 == 12)
				{
					num8 = RunV.gRacDistance - 2200;
				}
				else if (num11 == 13)
				{
					num8 = RunV.gRacDistance - 2400;
				}
				if (num8 >= 0)
				{
					if (flag2)
					{
						num3 = (num8 * 100 - (num5 - 9600)) * 2;
					}
					else
					{
						num3 = (num8 * 100 - (num5 - 6600)) * 2;
					}
					num6 = 944 - PubF.Int(num3 / 20);
					if (num6 > 944)
					{
						num6 = 944;
					}
					if (num6 >= 12)
					{
						if (num6 < 944)
						{
							PubF.DrawSimpleTexture(TexMM_Distance[num], (int)num6, 20);
						}
					}
				}
			}
			for (num2 = 1; num2 <= RunV.gNoofRacingHorse; num2++)
			{
				if (flag2)
				{
					num3 = (RunV.gRacRunHor[num2] - (num5 - 9600)) * 2;
				}
				else
				{
					num3 = (RunV.gRacRunHor[num2] - (num5 - 6600)) * 2;
				}
				num6 = 960 - TexMM_Mine.width - 4 - PubF.Int(num3 / 20);
				if (num6 > 960 - TexMM_Mine.width - 4)
				{
					num6 = 960 - TexMM_Mine.width - 4;
				}
				if (RunV.gRacDistance == 1000)
				{
					num7 = PubF.Int(RunV.gRacRunVer[num2] / 39) + 9;
				}
				else
				{
					num7 = PubF.Int(RunV.gRacRunVer[num2] / 16) + 9;
					if (num7 > 64)
					{
						num7 = 64;
					}
				}
				if (num2 == lRunViewerFocusHorse)
				{
					num9 = num6;
					num10 = num7;
				}
				else if (num6 > 0)
				{
					if (RunV.gRacRunWind[num2] <= 2)
					{
						PubF.DrawSimpleTexture(TexMM_OtherP, (int)(20 + num6), (int)num7);
					}
					PubF.DrawSimpleTexture(TexMM_No[num2], (int)(20 + num6), (int)num7);
				}
			}
			if (lRunViewerFocusHorse > 0)
			{
				if (RunV.gRacRunWind[lRunViewerFocusHorse] <= 2)
				{
					PubF.DrawSimpleTexture(TexMM_Mine, (int)(20 + num9), (int)num10);
				}
				PubF.DrawSimpleTexture(TexMM_No[lRunViewerFocusHorse], (int)(20 + num9), (int)num10);
			}
			return;
		}
	}

	public virtual void SaveHorseResult()
	{
		int num = default(int);
		int num2 = default(int);
		string text = null;
		for (num = 1; num <= RunV.gNoofRacingHorse; num++)
		{
			num2 = RunV.gRacRunResult[num];
			text = PlayerPrefs.GetString("R" + RunV.gRacHORID[num2].ToString(), string.Empty);
			PlayerPrefs.SetString("R" + RunV.gRacHORID[num2].ToString(), PubF.Left(num.ToString() + text, 5));
		}
		PlayerPrefs.Save();
		return;
	}
}
