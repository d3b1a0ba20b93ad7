using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's scene and the game's globals are static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Race
{
	static readonly string gAccount = Facebook.localId;
	static readonly string gFolder = Path.Combine(Path.GetTempPath(), "MacaoPaoTests");

	static Race()
	{
		if (Directory.Exists(gFolder)) Directory.Delete(gFolder, true);
	}

	// A race day of its own: a new data folder, a seed, the switches off, the race set as the menu sets it
	public static void New(int lSeed, float lDistance = 1200, int lLand = 1, int lLang = 1, long lCredits = 1000)
	{
		Application.persistentDataPath = Path.Combine(gFolder, Guid.NewGuid().ToString("N"));
		UnityEngine.Random.InitState(lSeed);
		SoundF.gStopSound = 0;
		SoundF.gStopSpeaker = 0;
		FacebookAndroid.gFBLoginStatus = 0;
		Facebook.localId = gAccount;
		Facebook.postedMessage = null;
		MenuF.gPostStatus = 0;
		PubF.gButLastStr = PubF.gButUpLastStr = "";
		RaceScene.SetRace(lDistance, lLand, 1, 7, lLang, lCredits);
	}

	// Frames, at least one, until lDone holds (the scene's own frames, taps included)
	public static bool Until(Func<bool> lDone, int lMaxFrames = 20000)
	{
		int i = 0;
		do RaceScene.Run(1, null);
		while (!lDone() && ++i < lMaxFrames);
		return lDone();
	}
}
