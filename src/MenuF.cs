using System;
using UnityEngine;

// The MainMenu scene's script: only the members that the racing scene and InAppF call
[Serializable]
public class MenuF : MonoBehaviour
{
	[NonSerialized]
	public static int gPostStatus;

	[NonSerialized]
	public static long gRecordNoofRace;

	[NonSerialized]
	public static long gRecordTotalWin;

	[NonSerialized]
	public static long gRecordTotalLost;

	[NonSerialized]
	public static int gRecordLevel;

	[NonSerialized]
	public static float gRecordLevelPer;

	/// <summary>
	/// The size is 21 so that slots 1 to 20 can be used directly. Slot 0 is never read or saved.
	/// </summary>
	[NonSerialized]
	public static long[] gRecordTopWin = new long[21];

	[NonSerialized]
	public static int[] gRecordTopType = new int[21];

	[NonSerialized]
	public static float[] gRecordTopPay = new float[21];

	[NonSerialized]
	public static long[] gRecordTopBet = new long[21];

	[NonSerialized]
	public static Texture Texfacebook = (Texture)Resources.Load("facebook");

	[NonSerialized]
	public static Texture TexLevel = (Texture)Resources.Load("Level");

	[NonSerialized]
	public static Texture TexCredits = (Texture)Resources.Load("Credits");

	[NonSerialized]
	public static Texture TexMB_network_bg = (Texture)Resources.Load("MB_network_bg");

	[NonSerialized]
	public static Texture TexMB_icon_google_play = (Texture)Resources.Load("MB_icon_google_play");

	[NonSerialized]
	public static Texture TexMB_no_signal = (Texture)Resources.Load("MB_no_signal");

	[NonSerialized]
	public static Texture TexMB_wifi_signal_light1 = (Texture)Resources.Load("MB_wifi_signal_light1");

	[NonSerialized]
	public static Texture TexMB_wifi_signal_light2 = (Texture)Resources.Load("MB_wifi_signal_light2");

	[NonSerialized]
	public static Texture TexMB_wifi_signal_light3 = (Texture)Resources.Load("MB_wifi_signal_light3");

	public static void AddCredits(long lCredits)
	{
		// This only changes memory; SaveCredits must be called to keep it.
		RunV.gCredits = RunV.gCredits + lCredits;
	}

	public static void SaveCredits()
	{
		// The value is stored encoded with key 7, so reading it needs the same key.
		PlayerPrefs.SetString("Credits", PubF.gEncodeData(RunV.gCredits, 7));
		PlayerPrefs.Save();
	}

	public static void SaveMenuSetup()
	{
		PlayerPrefs.SetString("StopSound", SoundF.gStopSound.ToString());
		PlayerPrefs.SetString("StopSpeaker", SoundF.gStopSpeaker.ToString());
		PlayerPrefs.SetString("Lang", RunV.gLang.ToString());
		PlayerPrefs.Save();
	}

	public static void getRecordFromINI()
	{
		gRecordNoofRace = PubF.ValLong(PlayerPrefs.GetString("RecordNoofRace", "0"));
		gRecordTotalWin = PubF.ValLong(PlayerPrefs.GetString("RecordTotalWin", "0"));
		gRecordTotalLost = PubF.ValLong(PlayerPrefs.GetString("RecordTotalLost", "0"));
		gRecordLevel = PubF.ValInt(PlayerPrefs.GetString("RecordLevel", "0"));
		gRecordLevelPer = (float)PubF.Val(PlayerPrefs.GetString("RecordLevelPer", "0"));
	}

	public static void SaveRecordToINI()
	{
		PlayerPrefs.SetString("RecordNoofRace", gRecordNoofRace.ToString());
		PlayerPrefs.SetString("RecordTotalWin", gRecordTotalWin.ToString());
		PlayerPrefs.SetString("RecordTotalLost", gRecordTotalLost.ToString());
		PlayerPrefs.SetString("RecordLevel", gRecordLevel.ToString());
		PlayerPrefs.SetString("RecordLevelPer", gRecordLevelPer.ToString());
		PlayerPrefs.Save();
	}

	public static void getRecordTop20FromINI()
	{
		int i;
		string lData;
		for (i = 1; i <= 20; i++)
		{
			// The default holds four zero fields. Each field ends in a separator, the same shape
			// that SaveRecordTop20ToINI writes.
			lData = PlayerPrefs.GetString("RecordTop" + i, "0~0~0~0~");
			// getData splits off the first field into [0] and leaves the rest in [1], which is
			// split again. The fields are read as win, type, pay, bet and must keep the order used
			// when saving.
			RunV.gGDArr = PubF.getData(lData, RunV.gSep);
			gRecordTopWin[i] = PubF.ValLong(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(RunV.gGDArr[1], RunV.gSep);
			gRecordTopType[i] = PubF.ValInt(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(RunV.gGDArr[1], RunV.gSep);
			gRecordTopPay[i] = (float)PubF.Val(RunV.gGDArr[0]);
			RunV.gGDArr = PubF.getData(RunV.gGDArr[1], RunV.gSep);
			gRecordTopBet[i] = PubF.ValLong(RunV.gGDArr[0]);
		}
	}

	// the new win stands in slot 20: it moves up to its place, largest first
	public static void SaveRecordTop20ToINI()
	{
		int i;
		long lWin;
		int lType;
		float lPay;
		long lBet;
		// Bubbles the new entry in slot 20 up past each smaller win. It stops at the first slot
		// that is not smaller, so on a tie the older entry stays above. Slots 1 to 19 must already
		// be sorted, largest first. Example: wins 900, 500, …, 0 with 700 in slot 20 end as 900,
		// 700, 500, …
		for (i = 20; i > 1 && gRecordTopWin[i] > gRecordTopWin[i - 1]; i--)
		{
			lWin = gRecordTopWin[i - 1];
			lType = gRecordTopType[i - 1];
			lPay = gRecordTopPay[i - 1];
			lBet = gRecordTopBet[i - 1];
			gRecordTopWin[i - 1] = gRecordTopWin[i];
			gRecordTopType[i - 1] = gRecordTopType[i];
			gRecordTopPay[i - 1] = gRecordTopPay[i];
			gRecordTopBet[i - 1] = gRecordTopBet[i];
			gRecordTopWin[i] = lWin;
			gRecordTopType[i] = lType;
			gRecordTopPay[i] = lPay;
			gRecordTopBet[i] = lBet;
		}
		for (i = 1; i <= 20; i++)
		{
			// The field order here must match getRecordTop20FromINI.
			PlayerPrefs.SetString("RecordTop" + i, gRecordTopWin[i] + RunV.gSep + gRecordTopType[i] + RunV.gSep + gRecordTopPay[i] + RunV.gSep + gRecordTopBet[i] + RunV.gSep);
		}
		PlayerPrefs.Save();
	}

	public static void Draw_Level(int lLevel, int lLeft, int lTop, int lWidth, int lHeight)
	{
		GUI.DrawTexture(PubF.ARect(lLeft, lTop, lWidth, lHeight), TexLevel, ScaleMode.StretchToFill, true, 0);
		PubF.DrawText(lLevel.ToString(), lLeft, lTop, lWidth, lHeight, 1, 1, Color.white, Color.white, (int)TextAnchor.MiddleCenter);
	}

	public static void DisplayCredits(bool lDrawBG)
	{
		if (lDrawBG)
		{
			PubF.DrawSimpleTexture(TexCredits, 700, 10);
		}
		PubF.DrawText(RunV.gCredits.ToString(RunV.gFormatAmount), 700, 10, 250, 32, 1, 1, Color.yellow, Color.white, (int)TextAnchor.MiddleRight);
	}

	public static void DisplaySystemInfo()
	{
		PubF.DrawText("FPS " + RunV.gFPS, 860, 610, 100, 30, 1, 1, Color.white, Color.white, (int)TextAnchor.MiddleRight);
	}

	// The result screen's Facebook button: the screenshot first (FBF type 4), then its post (type 2)
	public static void PostToFacebook()
	{
		// gPostStatus 1 starts the login. Status 2 waits for the login, then posts only if the
		// screenshot succeeded and otherwise returns to 0. Status 3 waits for the post. Any other
		// value does nothing.
		switch (gPostStatus)
		{
		case 1:
			FBF.FacebookLogin(4, true, false);
			gPostStatus = 2;
			break;
		case 2:
			if (FacebookAndroid.gFBLoginStatus == 0)
			{
				if (FBF.gFBCapScrStatus == 2)
				{
					FBF.gFBPostMsg = "Macau Pao, Sha Tin " + RunV.gRacDistance + "m: 1st No." + RunV.gRacRunResult[1] + " " + RunV.gRacHORName[RunV.gRacRunResult[1]] + ", 2nd No." + RunV.gRacRunResult[2] + " " + RunV.gRacHORName[RunV.gRacRunResult[2]] + ", Win " + BetF.gBetWinPay[RunV.gRacRunResult[1]];
					FBF.FacebookLogin(2, true, true);
					gPostStatus = 3;
				}
				else
				{
					gPostStatus = 0;
				}
			}
			break;
		case 3:
			if (FacebookAndroid.gFBLoginStatus == 0)
			{
				gPostStatus = 0;
			}
			break;
		}
	}
}
