// RaceDay: starts the game's racing scene as the MainMenu scene and Unity would, and prints what the game
// computed. dotnet run --project examples/RaceDay -- --distance 1200 --land 1 --win 3:10 --q 1-2:5
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs one race outside the engine and prints the field, odds, bets, result and record changes.
/// Exit code 2 means a bad command line, 1 a race that did not end, and 0 a race that got back to
/// the MainMenu.
/// </summary>
public static class Program
{
	const string gUsage = "usage: RaceDay [--distance M] [--land 1|3] [--weather 1-6] [--class 6-8] [--lang 1|2|3] [--credits N]\n"
		+ "               [--win H:STAKE]... [--q H-H:STAKE]... [--facebook] [--seed N] [--data DIR]";

	public static int Main(string[] args)
	{
		float lDistance = 1200;
		int lLand = 1, lWeather = 1, lClass = 7, lLang = 1;
		long lCredits = 1000;
		bool lFacebook = false;
		List<string> lBets = new List<string>();
		int i;
		try
		{
			for (i = 0; i < args.Length; i++)
			{
				string lArg = args[i];
				if (lArg == "--facebook") { lFacebook = true; continue; }
				// Every option but --facebook takes the next argument as its value, so an option
				// with nothing after it is reported as a usage error.
				string lValue = i + 1 < args.Length ? args[++i] : throw new FormatException(lArg + " needs a value");
				switch (lArg)
				{
				// Parsed as an integer, so "1200.5" is rejected; it must then match one of the
				// course lengths below.
				case "--distance": lDistance = int.Parse(lValue); break;
				case "--land": lLand = int.Parse(lValue); break;
				case "--weather": lWeather = int.Parse(lValue); break;
				case "--class": lClass = int.Parse(lValue); break;
				case "--lang": lLang = int.Parse(lValue); break;
				case "--credits": lCredits = long.Parse(lValue); break;
				case "--win": case "--q": lBets.Add(lArg + " " + lValue); break;
				// Seeding while parsing, before any race setup, fixes the UnityEngine.Random draws
				// the odds and margins in BetF are made from.
				case "--seed": UnityEngine.Random.InitState(int.Parse(lValue)); break;
				// FBF also writes its screenshot under persistentDataPath.
				case "--data": Application.persistentDataPath = lValue; break;
				default: throw new FormatException("unknown option " + lArg);
				}
			}
			int[] lCourses = lLand == 1 ? new[] { 1000, 1200, 1400, 1600, 1800, 2000, 2200, 2400 } : new[] { 1200, 1650, 1800, 2000 };
			// Land 1 is grass and 3 is dirt, each with its own course lengths. Any other land is
			// rejected here even though it picked the dirt list.
			if ((lLand != 1 && lLand != 3) || Array.IndexOf(lCourses, (int)lDistance) < 0)
				throw new FormatException("Sha Tin runs " + (lLand == 3 ? "dirt" : "grass") + " races of " + string.Join(", ", lCourses) + " m (land 1 grass, 3 dirt)");
			if (lLang < 1 || lLang > 3 || lWeather < 1 || lWeather > 6 || lClass < 6 || lClass > 8) throw new FormatException("lang is 1-3, weather 1-6, class 6-8");
		}
		catch (FormatException e)
		{
			Console.Error.WriteLine("RaceDay: " + e.Message + "\n" + gUsage);
			return 2;
		}

		// The records are read after SetRace and before any bet, so the level printed at the end
		// compares against the level before this race.
		RaceScene.SetRace(lDistance, lLand, lWeather, lClass, lLang, lCredits);
		MenuF.getRecordFromINI();
		int lLevelBefore = MenuF.gRecordLevel;
		float lLevelPerBefore = MenuF.gRecordLevelPer;
		Console.WriteLine("Sha Tin, " + (lLand == 1 ? "grass" : "dirt") + " " + lDistance + " m, class " + lClass + ", weather " + lWeather);
		Console.WriteLine(" No  Horse                           Jockey                    Win");
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
			Console.WriteLine(" " + i + "   " + RunV.gRacHORName[i].PadRight(32) + RunV.gRacUserName[i].PadRight(26) + BetF.gBetWinPay[i]);
		Console.WriteLine("Credits " + RunV.gCredits);
		foreach (string lBet in lBets)
		{
			// Splitting the value on both ':' and '-' gives "1-2:5" → ["1","2","5"] and "3:10" →
			// ["3","10"]. A negative stake such as "3:-5" adds a part and fails the count check.
			string[] lParts = lBet.Substring(lBet.IndexOf(' ') + 1).Split(':', '-');
			int lHorse1, lHorse2 = 0, lStake;
			bool lQ = lBet.StartsWith("--q");
			// lHorse2 stays 0 for a Win bet, which is how the lines below tell the two kinds
			// apart. A Q on one horse twice is refused.
			if (lParts.Length != (lQ ? 3 : 2) || !int.TryParse(lParts[0], out lHorse1) || (lQ && !int.TryParse(lParts[1], out lHorse2))
				|| !int.TryParse(lParts[lParts.Length - 1], out lStake) || lHorse1 < 1 || lHorse1 > 6 || lHorse2 < (lQ ? 1 : 0) || lHorse2 > 6 || lHorse1 == lHorse2)
			{
				Console.WriteLine("Bet " + lBet + ": not a bet on this field (--win H:STAKE, --q H-H:STAKE, horses 1 to 6)");
				continue;
			}
			int lErr = RaceScene.Bet(lHorse1, lHorse2, lStake);
			// Q dividends are filled only as [lower, higher], so the pair is looked up that way
			// whatever order was typed.
			string lWhat = lHorse2 == 0 ? "Win " + lHorse1 + " at " + BetF.gBetWinPay[lHorse1] : "Q " + Math.Min(lHorse1, lHorse2) + "-" + Math.Max(lHorse1, lHorse2) + " at " + BetF.gBetQPay[Math.Min(lHorse1, lHorse2), Math.Max(lHorse1, lHorse2)];
			Console.WriteLine("Bet " + lWhat + ", stake " + lStake + ": " + (lErr == 0 ? "taken" : lErr == 1 ? "refused (1: more than the credits)" : "refused (2: over 99 on one bet)"));
		}
		long lCreditsAtGate = RunV.gCredits;
		Console.WriteLine("Credits at the gate " + lCreditsAtGate);

		RaceScene.Load();
		string lWinDrawn = null, lQDrawn = null, lWinPaid = null, lQPaid = null;
		// Without --facebook the tap counts as already done, so the result screen is read but
		// never tapped.
		bool lFacebookTapped = !lFacebook;
		bool lDone = RaceScene.RunToMainMenu(60000, () =>
		{
			if (!RaceScene.ResultUp()) return;
			foreach (var lDrawn in GUI.drawn)
			{
				// Labels are found by drawn position: x 185 holds the dividends and x 313 the
				// amounts paid, y 331 the Win row and y 376 the Q row. Dividends keep the last
				// text drawn, paid amounts the first.
				if (lDrawn.rect.x == 185 && lDrawn.rect.y == 331) lWinDrawn = lDrawn.text;
				if (lDrawn.rect.x == 185 && lDrawn.rect.y == 376) lQDrawn = lDrawn.text;
				if (lDrawn.rect.x == 313 && lDrawn.rect.y == 331) lWinPaid = lWinPaid ?? lDrawn.text;
				if (lDrawn.rect.x == 313 && lDrawn.rect.y == 376) lQPaid = lQPaid ?? lDrawn.text;
			}
			// the Facebook button first: the result screen takes no other tap until the post is done or closed
			if (!lFacebookTapped)
			{
				lFacebookTapped = true;
				RaceScene.Tap(RaceScene.gMain.ButFacebook.x + 60, RaceScene.gMain.ButFacebook.y + 60);
			}
		});
		Console.WriteLine("Race run in " + RaceScene.gFrames + " frames of " + RaceScene.gFrameTime + " s" + (lDone ? ", back to the MainMenu" : ", and it did not end"));
		Console.WriteLine("Result:");
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			// gRacRunResult is indexed by place and holds a horse number; the time and name arrays
			// are indexed by horse.
			int lHorse = RunV.gRacRunResult[i];
			long lTime = RunV.gRacRunTime[lHorse];
			// Times are in milliseconds and negative means no finish: 71250 prints as 1:11.25.
			Console.WriteLine(" " + i + ".  No." + lHorse + " " + RunV.gRacHORName[lHorse].PadRight(32) + (lTime < 0 ? "did not finish" : (lTime / 60000) + ":" + (lTime % 60000 / 1000.0).ToString("00.00")));
		}
		Console.WriteLine("Dividends (result screen): Win " + lWinDrawn + ", Q " + lQDrawn);
		Console.WriteLine("Paid (result screen): Win " + lWinPaid + ", Q " + lQPaid);
		if (lFacebook)
			Console.WriteLine("Facebook: " + (Facebook.postedMessage == null ? "nothing posted" : "posted \"" + Facebook.postedMessage + "\" with a PNG of " + Facebook.postedImage.Length + " bytes"));
		if (RunV.gLang == 2)
			Console.WriteLine("Commentary (channel 3): " + string.Join(" ", SoundF.AudSource[3].played));
		Console.WriteLine("Credits " + lCreditsAtGate + " -> " + RunV.gCredits);
		Console.WriteLine("Level " + lLevelBefore + " (" + lLevelPerBefore + "%) -> " + MenuF.gRecordLevel + " (" + MenuF.gRecordLevelPer + "%)");
		Console.WriteLine("Records: " + MenuF.gRecordNoofRace + " races, won " + MenuF.gRecordTotalWin + ", lost " + MenuF.gRecordTotalLost + ", best win " + MenuF.gRecordTopWin[1]);
		return lDone ? 0 : 1;
	}
}
