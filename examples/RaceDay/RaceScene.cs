// The host's part of a race day, as the MainMenu scene and Unity do it: the race set up from the menu's
// choices, the racing scene loaded (the objects its scripts look up by name, and its scripts), and its
// frames run with a fixed Time.deltaTime, a tap being down on one frame and up on the next.
using System;
using UnityEngine;

public static class RaceScene
{
	public const float gFrameTime = 0.02f;
	public static MainF gMain;
	public static int gFrames;

	static readonly string[] gScenery = {
		"Lugger_W_RA01", "Lugger_W_RB01", "Lugger_W_RACorner", "Lugger_W_RC01", "Lugger_W_RD01", "Lugger_W_S01",
		"Lugger_W_Sand_01", "Lugger_WinPoint_Grass", "Lugger_WinPoint_Sand", "Lugger_W_Race1000", "Lugger_W_Race1800" };
	// shown near the camera only: by the winning post, and on the back straight
	static readonly string[] gBuildings = {
		"WinPointObj_A", "WinPointOBJ_BFlower", "TV05", "TV06", "TV07", "SPGrasswall01", "Box3583", "Box3582", "Box3584" };

	// The menu's part: the race, the roster, the field and its odds
	public static void SetRace(float lDistance, int lLand, int lWeather, int lClass, int lLang, long lCredits)
	{
		RunV.gRacDistance = lDistance;
		RunV.gRacLand = lLand;
		RunV.gRacWeather = lWeather;
		RunV.gRacClass = lClass;
		RunV.gLang = lLang;
		RunV.gCredits = lCredits;
		PubF.PlatformSetup();
		RunF.getHorseJockeyInfo();
		MainF.StartRun();
		RunF.getTempHorseInfo();
		RunF.getTempJockeyInfo();
		BetF.InitBetting();
	}

	// A bet as the menu takes it (lHorse2 > 0 for Q): the stake leaves the credits once BetF accepts it
	public static int Bet(int lHorse1, int lHorse2, int lStake)
	{
		int lErr = lHorse2 == 0 ? BetF.WinBet(lHorse1, lStake) : BetF.QBet(Math.Min(lHorse1, lHorse2), Math.Max(lHorse1, lHorse2), lStake);
		if (lErr == 0) MenuF.AddCredits(-lStake);
		return lErr;
	}

	public static MainF Load()
	{
		int i;
		Engine.Reset();
		Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("AudioChannel");
		new GameObject("PlayGround_HK_StartPointGate");
		for (i = 1; i <= RunV.gNoofRacingHorse; i++)
		{
			new GameObject("Horse_Model" + i);
			new GameObject("Ridder_Model" + i);
			new GameObject("HorseShadow" + i);
			new GameObject("Horse" + i).renderer.sharedMaterials = new[] { new Material(), new Material() };
			new GameObject("Ridder" + i);
			new GameObject("Whip");
		}
		new GameObject("FootHole");
		foreach (string lName in gScenery)
		{
			new GameObject(lName);
			new GameObject(lName);
		}
		for (i = 0; i < gBuildings.Length; i++)
		{
			GameObject lObj = new GameObject(gBuildings[i]);
			lObj.transform.position = i < 5 ? new Vector3(1000, 0, -60) : new Vector3(750, 0, -360);
			lObj.AddComponent<ObjShowF>();
		}
		for (i = 1; i <= 38; i++) new GameObject("Track_Grass" + PubF.Right("0" + i, 2));
		for (i = 1; i <= 14; i++) new GameObject("Track_Grass_Rotat" + PubF.Right("0" + i, 2));
		for (i = 1; i <= 14; i++) new GameObject("Track_Land" + PubF.Right("0" + i, 2));
		for (i = 1; i <= 20; i++) new GameObject("Track_Land_Rotat" + PubF.Right("0" + i, 2));
		gMain = new GameObject("Main").AddComponent<MainF>();
		new GameObject("Facebook").AddComponent<FBF>();
		return gMain;
	}

	// The pointer goes down for the next frame and up on the one after
	public static void Tap(float lX, float lY)
	{
		Engine.pointer = new Vector2(lX, lY);
		Engine.pointerDown = true;
	}

	// What the frame drew: a texture of that name, or that text
	public static bool Drew(string lName)
	{
		foreach (var lDrawn in GUI.drawn)
			if ((lDrawn.texture != null ? lDrawn.texture.name : lDrawn.text) == lName) return true;
		return false;
	}

	public static bool ResultUp()
	{
		return Drew("result");
	}

	// Frames until a level is asked for; lEachFrame looks at each frame and may tap
	public static bool Run(int lMaxFrames, Action lEachFrame)
	{
		for (gFrames = 0; gFrames < lMaxFrames && Application.loadedLevelName == null; gFrames++)
		{
			bool lTapping = Engine.pointerDown;
			Engine.Frame(gFrameTime);
			if (lTapping) Engine.pointerDown = false;
			if (lEachFrame != null) lEachFrame();
		}
		return Application.loadedLevelName == "MainMenu";
	}

	// As a player would: once the result screen is up, a tap now and then collects and leaves
	// (lEachFrame's own tap, if it makes one, goes first)
	public static bool RunToMainMenu(int lMaxFrames, Action lEachFrame = null)
	{
		int lLastTap = 0;
		return Run(lMaxFrames, () =>
		{
			if (lEachFrame != null) lEachFrame();
			if (ResultUp() && !Engine.pointerDown && gFrames - lLastTap > 60)
			{
				lLastTap = gFrames;
				Tap(480, 320);
			}
		});
	}
}
