using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceDayTests
{
	// Job 1: the racing scene from the gate, through the race and its replay, to the result screen and the menu
	[Theory]
	[InlineData(1, 1200)]
	[InlineData(1, 2200)]
	[InlineData(3, 1650)]
	public void ARaceRunsFromTheGateToTheMainMenu(int lLand, int lDistance)
	{
		Race.New(2, lDistance, lLand);
		RaceScene.Load();
		List<int> lStatus = new List<int>();
		bool lResult = false;
		bool lDone = RaceScene.RunToMainMenu(20000, () =>
		{
			if (lStatus.Count == 0 || lStatus[lStatus.Count - 1] != RunV.gRacStatus) lStatus.Add(RunV.gRacStatus);
			lResult |= RaceScene.ResultUp() && RaceScene.Drew(RunV.gRacHOREngName[RunV.gRacRunResult[1]]);
		});

		Assert.True(lDone);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(new[] { 4, 6, 7, 8, 9, 6, 7, 8 }, lStatus);
		Assert.Equal(6, RunV.gRacMode);
		Assert.True(lResult);
		int[] lOrder = RunV.gRacRunResult.Skip(1).ToArray();
		Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, lOrder.OrderBy(h => h));
		for (int i = 1; i < 6; i++) Assert.True(RunV.gRacRunTime[lOrder[i - 1]] <= RunV.gRacRunTime[lOrder[i]]);
		Assert.True(RunV.gRacRunTime[lOrder[0]] > lDistance * 40);
		// the replay's records of this race line up, whatever races came before
		for (int k = 1; k < 7; k++)
			Assert.Equal(RunV.gRacReplayHorStr[k].Count(c => c == '~'), (RunV.gRacReplayMaxSpeedStr[k] ?? "").Count(c => c == '~'));
	}

	// Job 2: the roster, and the six horses and jockeys picked for the class and distance
	[Fact]
	public void TheFieldIsPickedFromTheRosterForTheClassAndDistance()
	{
		Race.New(3, 1600);

		Assert.Equal("Missqueue", RunV.gTHEngName[1]);
		Assert.Equal("Slow Fairy", RunV.gTHEngName[107]);
		Assert.Equal(107, RunV.gTHEngName.Count(n => !string.IsNullOrEmpty(n)));
		Assert.Equal("Victor Espiroza", RunV.gJKEngName[69]);
		Assert.Equal(69, RunV.gJKEngName.Count(n => !string.IsNullOrEmpty(n)));
		for (int i = 1; i <= 6; i++)
		{
			long lId = RunV.gRacHORID[i];
			Assert.Equal(7, RunV.gRacHORClass[i]);
			Assert.Equal(i, RunV.gRacRunStandNo[i]);
			Assert.InRange(RunV.gRacHORMaxSpeed[i], 952, 953);
			Assert.Equal((float)(RunV.gRacHORMaxSpeed[i] - 300), RunV.gRacRunCurSpeed[i]);
			Assert.InRange(1600, RunV.gTHMinDistance[lId], RunV.gTHMaxDistance[lId]);
			Assert.Equal(RunV.gTHEngName[lId], RunV.gRacHORName[i]);
		}
		Assert.Equal(6, RunV.gRacHORID.Skip(1).Distinct().Count());
		Assert.Equal(6, RunV.gRacUserName.Skip(1).Distinct().Count());
	}

	// Job 3: the odds of a field set up by getHorseJockeyInfo and StartRun, and the bets they take
	[Fact]
	public void OddsAreSetAndBetsAreTakenOrRefused()
	{
		Race.New(4, 1200, 1, 1, 50);

		float lInverse = 0;
		for (int i = 1; i <= 6; i++)
		{
			Assert.True(BetF.gBetWinPay[i] >= BetF.gBetWinPay[BetF.gBetWinHot]);
			lInverse += 1 / BetF.gBetWinPay[i];
			for (int j = i + 1; j <= 6; j++) Assert.True(BetF.gBetQPay[i, j] > 0);
		}
		Assert.InRange(lInverse, 1.1f, 1.4f); // the pool pays back 85%
		Assert.Equal(1, BetF.WinBet(2, 51));
		Assert.Equal(0, BetF.WinBet(2, 50));
		Assert.Equal(2, BetF.WinBet(2, 50));
		Assert.Equal(0, BetF.QBet(1, 2, 50));
		Assert.Equal(2, BetF.QBet(1, 2, 50));
		Assert.Equal(100, BetF.gBetCredits);
		BetF.ClearBet();
		Assert.Equal(0, BetF.gBetWinBet[2] + BetF.gBetQBet[1, 2] + BetF.gBetTotalWin + BetF.gBetTotalQ);
		// the first two are drawn from the Q pairs' fractional weights, here near the end of their sum
		Race.New(5853);
		Assert.InRange(BetF.gFirstHorseNo, 1, 6);
		Assert.InRange(BetF.gSecondHorseNo, 1, 6);
	}

	// Job 4: the winning Win and Q bets are paid into the credits, the losing ones pay nothing, the records are kept
	[Fact]
	public void WinningBetsArePaidAndTheRecordsKept()
	{
		Race.New(5);
		int i, j;
		for (i = 1; i <= 6; i++) RaceScene.Bet(i, 0, 10);
		for (i = 1; i <= 6; i++) for (j = i + 1; j <= 6; j++) RaceScene.Bet(i, j, 2);
		Assert.Equal(910, RunV.gCredits);
		RaceScene.Load();
		Assert.True(RaceScene.RunToMainMenu(20000));

		int lFirst = RunV.gRacRunResult[1], lSecond = RunV.gRacRunResult[2];
		long lWin = (long)Mathf.Floor(BetF.gBetWinPay[lFirst] * 10);
		long lQ = (long)Mathf.Floor(BetF.gBetQPay[Math.Min(lFirst, lSecond), Math.Max(lFirst, lSecond)] * 2);
		Assert.Equal(910 + lWin + lQ + 500 * MenuF.gRecordLevel, RunV.gCredits);
		Assert.Equal(1, MenuF.gRecordNoofRace);
		Assert.Equal(Math.Max(0, lWin + lQ - 90), MenuF.gRecordTotalWin);
		Assert.Equal(Math.Max(0, 90 - lWin - lQ), MenuF.gRecordTotalLost);
		Assert.Equal(Math.Max(lWin, lQ), MenuF.gRecordTopWin[1]);
		Assert.Equal(RunV.gCredits, PubF.gDecodeData(PlayerPrefs.GetString("Credits", "0"), 7));
		Assert.Equal("1", PlayerPrefs.GetString("R" + RunV.gRacHORID[lFirst], ""));
		Assert.Equal("1", PlayerPrefs.GetString("RecordNoofRace", ""));
	}

	// A loss takes level points off, and under 0% the level goes down
	[Fact]
	public void ALossMovesTheLevelDown()
	{
		Race.New(6);
		MainF lMain = RaceScene.Load();
		MenuF.gRecordLevel = 3;
		MenuF.gRecordLevelPer = 1;
		MenuF.SaveRecordToINI();
		RunV.gRacRunResult = new[] { 0, 1, 2, 3, 4, 5, 6 };
		BetF.WinBet(6, 50);

		lMain.RacingResult_Start();

		Assert.Equal(2, MenuF.gRecordLevel);
		Assert.Equal(98.5f, MenuF.gRecordLevelPer, 2);
		Assert.Equal(50, MenuF.gRecordTotalLost);
	}

	// The top-20 wins stay largest first, and they and the records come back from PlayerPrefs after a reload
	[Fact]
	public void RecordsAndTopWinsComeBackAfterAReload()
	{
		Race.New(7);
		MainF lMain = RaceScene.Load();
		RunV.gRacRunResult = new[] { 0, 2, 1, 3, 4, 5, 6 };
		BetF.gBetWinPay[2] = 3;
		foreach (int lStake in new[] { 10, 40, 20 })
		{
			BetF.ClearBet();
			BetF.WinBet(2, lStake);
			lMain.RacingResult_Start();
		}
		string lFolder = Application.persistentDataPath;
		Application.persistentDataPath = lFolder + "-elsewhere";
		PlayerPrefs.GetString("Credits", "");
		Application.persistentDataPath = lFolder;
		MenuF.gRecordNoofRace = MenuF.gRecordTotalWin = 0;
		MenuF.gRecordTopWin = new long[21];
		MenuF.gRecordTopBet = new long[21];

		MenuF.getRecordFromINI();
		MenuF.getRecordTop20FromINI();

		Assert.Equal(3, MenuF.gRecordNoofRace);
		Assert.Equal(140, MenuF.gRecordTotalWin);
		Assert.Equal(new long[] { 120, 60, 30, 0 }, MenuF.gRecordTopWin.Skip(1).Take(4));
		Assert.Equal(new long[] { 40, 20, 10, 0 }, MenuF.gRecordTopBet.Skip(1).Take(4));
		Assert.Equal(3f, MenuF.gRecordTopPay[1]);
	}

	// Job 5: the race screen's rank bar, bet badges, mini map, buttons, skip wipe and system info;
	// the result screen's credits and level badge
	[Fact]
	public void TheRaceScreenShowsTheRaceAndTheResultScreenTheCredits()
	{
		Race.New(8, 1200, 1, 2);
		RaceScene.Bet(3, 0, 5);
		RaceScene.Bet(1, 4, 5);
		RaceScene.Load();
		Assert.True(Race.Until(() => RunV.gRacStatus == 8 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 5000));
		foreach (string lName in new[] { "all_ColourBar", "No_1", "No_6", "BetW_no3", "BetQ_no1_4", "MM_BG", "Racing_music_ON", "Racing_sound_ON", "FPS 50" })
			Assert.True(RaceScene.Drew(lName), lName);
		Assert.True(Race.Until(() => RaceScene.Drew("skip_screen02")));
		Assert.True(Race.Until(RaceScene.ResultUp));
		Assert.True(Race.Until(() => RaceScene.Drew("Level") && RaceScene.Drew("Lv 0") && RaceScene.Drew(RunV.gCredits.ToString(RunV.gFormatAmount))));
	}

	// Job 6: horses in the gate and on the track, shadows under them, hoof marks on a tablet, the animations,
	// the camera following the leader and the scenery shown near it only
	[Fact]
	public void TheRaceViewFollowsTheHorses()
	{
		Race.New(9);
		PubF.gDevice = 2;
		MainF lMain = RaceScene.Load();
		Assert.True(Race.Until(() => RunV.gRacStatus == 6));
		Assert.True(RunV.gRunHorse[1].animation.IsPlaying(RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[1]]));
		Assert.InRange(RunV.gRacRunHorseActionNo[1], 9, 11);
		Assert.True(Race.Until(() => RunV.gRacStatus == 8 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > 100000));
		int lLeader = RunV.gRacRunSortHor[1];
		for (int i = 1; i <= 6; i++)
		{
			Vector3 lPos = RunV.gRunHorse[i].transform.position;
			Assert.InRange(lPos.x, 550, 1000);
			Assert.InRange(lPos.z, -30, -20);
			Assert.Equal(lPos.x, lMain.ObjHorseShadow[i].transform.position.x);
			Assert.StartsWith("Horse_Shadow", lMain.ObjHorseShadow[i].renderer.material.mainTexture.name);
			Assert.True(RunV.gRunHorse[i].animation.IsPlaying(RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[i]]));
			Assert.InRange(RunV.gRunHorse[i].animation[RunV.gRunHorseAction[RunV.gRacRunHorseActionNo[i]]].speed, 1.05f, 1.35f);
			Assert.InRange(RunV.gRunHorse[i].transform.eulerAngles.y, 87f, 93f);
		}
		Assert.True(Vector3.Distance(lMain.ObjFootHole[lLeader, lMain.lHorseHoleCur[lLeader]].transform.position, RunV.gRunHorse[lLeader].transform.position) < 1);
		Assert.True(Vector3.Distance(Camera.main.transform.position, RunV.gRunHorse[lLeader].transform.position) < 60);
		lMain.SetCamfocusVector(lMain.lHorsePos[lLeader], 180, -400, 0);
		Assert.Equal(5, Vector3.Distance(Camera.main.transform.position, RunV.gRunHorse[lLeader].transform.position), 0);
		Assert.True(GameObject.Find("TV05").renderer.enabled);
		Assert.False(GameObject.Find("Box3583_Source").renderer.enabled);
	}

	// On the turn the speed a horse has left is cut, the more the wider it runs
	[Fact]
	public void OnTheTurnTheSpeedIsCut()
	{
		Race.New(11);
		RaceScene.Load();
		RaceScene.Run(1, null);
		RunV.gRacRunHor[1] = RunV.gRacControlLFStart - 1000;
		float lInside = 900, lWide = 900;
		RunF.ReduceSpeedRound(1, ref lInside);
		RunV.gRacRunVer[1] += 1000;
		RunF.ReduceSpeedRound(1, ref lWide);
		Assert.True(lWide < lInside && lInside < 900);
	}

	// Each course puts the gate at its start, where the horses line up
	[Theory]
	[InlineData(1, 1000)]
	[InlineData(1, 1200)]
	[InlineData(1, 2000)]
	[InlineData(3, 1200)]
	[InlineData(1, 2200)]
	[InlineData(3, 1650)]
	public void TheGateStandsWhereTheHorsesLineUp(int lLand, int lDistance)
	{
		Race.New(10, lDistance, lLand);
		RaceScene.Load();
		Assert.True(Race.Until(() => RunV.gRacStatus == 6));
		for (int i = 1; i <= 6; i++)
			Assert.InRange(Vector3.Distance(RunV.gGateObject.transform.position, RunV.gRunHorse[i].transform.position), 0, 6);
		Assert.True(RunV.gGateObject.animation.IsPlaying("idle"));
		Assert.True(Race.Until(() => RunV.gRacStatus == 8));
		Assert.True(RunV.gGateObject.animation.IsPlaying("OpenGate"));
	}
}
