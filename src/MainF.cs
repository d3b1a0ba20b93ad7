/*
 * Holds the race scene's per-frame entry points and the state they share. Start resets RunV flags
 * and lays out buttons. The first Update then runs the one-time setup (origins, horse and jockey
 * models, audio channels, scenery, then ShatinScr_Start) and sets gRacMode to 8; later Updates
 * call ShatinScr_RenderAll. OnGUI draws either the result photo screen or the in-race overlay:
 * mini map, placing bar, the player's win and Q bet icons, sound toggles and a skip button.
 * Per-horse arrays are sized gNoofRacingHorse + 1, and the loops here use them from index 1.
 */
using UnityEngine;

[System.Serializable]
public partial class MainF : MonoBehaviour {

	[System.NonSerialized]
	public static FacebookAndroid FacebookAccess;
	/// <summary>
	/// Level and level-percent values are static, so they are shared by every MainF instance.
	/// </summary>
	[System.NonSerialized]
	public static int lOldLevel; [System.NonSerialized] public static int lNewLevel; [System.NonSerialized] public static int lCurLevel;
	[System.NonSerialized]
	public static float lOldLevelPer; [System.NonSerialized] public static float lNewLevelPer; [System.NonSerialized] public static float lCurLevelPer;
	[System.NonSerialized]
	public static int lLevelUpCredits; [System.NonSerialized] public static int lCurLevelUpCredits; [System.NonSerialized] public static int lUpDownPer;
	
	public GUISkin MenuSkin;

	public Vector3 lGatePos;
	public bool lGateHide = false;
	
	/// <summary>
	/// Per-horse transform state; ShatinScr_Start places horse n at x = 200 + 150·n, facing y 180.
	/// </summary>
	public Vector3[] lHorsePos = new Vector3[RunV.gNoofRacingHorse+1]; 
	public Vector3[] lHorseRot = new Vector3[RunV.gNoofRacingHorse+1]; 

	public Vector3[] lHorseCamRot = new Vector3[RunV.gNoofRacingHorse+1];
	
	public float[] lHorseLRRotY = new float[RunV.gNoofRacingHorse+1];
	public float[] lHorseLRRotZ = new float[RunV.gNoofRacingHorse+1];
	public float[] lHorseLRBoomMoveZ = new float[RunV.gNoofRacingHorse+1];
	public float[] lHorseLRBoomZ = new float[RunV.gNoofRacingHorse+1];
	
	public float[] lOldHorseHor = new float[RunV.gNoofRacingHorse+1];
	
	public int[] lHorseHoleCur = new int[RunV.gNoofRacingHorse+1];
	
	public int lScreenUpDownMove = 0;
	public float lScreenUpDown = 0;
	
	public int lRunViewerFocusHorse;
	
	/// <summary>
	/// Written by getHorsePosition on every call, so it reflects only the horse processed most
	/// recently.
	/// </summary>
	public bool lisRound = false;

	
	/// <summary>
	/// Gate countdowns are seeded in ShatinScr_Start with Floor(Random.value·300) + 1.
	/// </summary>
	public long lGateStartingFlag = 0;
	public bool lGateStartingUp;
	public long lGateControlFlag = 0;
	public bool lGateControlUp;
	public float lGateDelateCount = 0;
	public bool lGateDelateOK;
	public float lGateColor = 0;

	
	public int lRunCountDownFlag = 0;
	public float lRunInterval = 0;
	public float lRunReplyInterval = 0;
	public int lRunReplyTurn = 0;
	public bool lRunReplayStop = false;
	public string[] lRunReplayTime = new string[7];
	public string[] lRunReplayHorStr = new string[7];
	public string[] lRunReplayVerStr = new string[7];
	public string[] lRunReplayImageNoStr = new string[7];
	public string[] lRunReplayCurSpeedStr = new string[7];
	public string[] lRunReplayMaxSpeedStr = new string[7];
	public string[] lRunReplaySoundStr = new string[7];
	public int[] lRunSortVER = new int[RunV.gNoofRacingHorse+1];
	public int lRunClickLR = 0;
	public float lRunCurCamMove = 0;
	public float lRunCamMove = 0;
	public float lRunCamRotY = 0;
	public float lRunCamPosX = 0;
	
	/// <summary>
	/// Set by getHorsePosition's stop action when a finishing pose replaces the braking.
	/// </summary>
	public bool lWinAction;
	
	public long lLastTime = 0;

	public bool lTakePhoto;
	public bool lShowPhoto;


	public float lTimeCount = 0;
	public float lTimeStartPaid = 0;
	
	public bool lGetOnlineValue = false;

	public Vector3 lOrigin1;
	public Vector3 lOrigin2;
	public Vector3 lOrigin3;
	public Vector3 lOrigin4;
	
	
	public int lSoundChannel = 0;

	public int lLastPeopleSoundHorNo = 0;
	public float lLastPeopleSoundVolume = 0;
	
	public int lRunningSoundUpDown = 0;
	public float lRunningSoundVolume = 0;

	public int lLastPeopleRandomSound = 0;
	public float lLastPeopleRandomInterval = 0;

	public float lCCTempHor;
	public float lCCTempVer;
	public bool lCCCamStop;
	public bool lCCSpecialCam;
	public int lCCHorSortNo;
	public Vector3 lCCCamPosVector;
	public Vector3 lCCOldPos;
	public Vector3 lCCOldLookAt;
	public Vector3 lCCNewPos;
	public Vector3 lCCNewLookAt;
	public float lCCHorVer;
	public int lCCOldStatus;
	public int lCCStatus;
	public float lCCSecond;
	public float lCCDistance;
	public float lCCCurDistance;
	public float lCCFlagDistance;
	public Vector3 lCCAdj;
	public Vector3 lCCCurAdj;
	public Vector3 lCCFlagAdj;
	public float lCCViewFrustum;
	public float lCCCurViewFrustum;
	public float lCCFlagViewFrustum;

	public float lLast400CamMove = 0;
	
	public int lControlHorseCamNo;
	
	public string lTempPrevAction;
	/// <summary>
	/// Scratch string in which getHorsePosition joins the previous marker with the current action
	/// to detect double taps.
	/// </summary>
	public string lTempAction;
	public string lTempSendData;
	/// <summary>
	/// Automatic acceleration amount built up per cycle in getHorsePosition before it is passed to
	/// AddSpeed.
	/// </summary>
	public float lSpAddSpeed;
	
	public int lUserTotalCount;
	

	
	public long lUserTotalWin = 0;
	public long lUserTotalQ = 0;
	public long lUserTotalTemp = 0;
	
	public int lQNo1 = 0;
	public int lQNo2 = 0;
	
	public bool lExit = false;
	
	/// <summary>
	/// The skip button is drawn only while this stays above -1824.
	/// </summary>
	public float lSkipScreenLeft;
	public int lSkipScreenNo;
	
	public Rect ButSpeakOnOff;
	public Rect ButSoundOnOff;
	
	public Rect ButFacebook;
	

	public bool lSaveMenuSetup = false;
	public int lFinishStep = 0;
	
	public float lPressHold = 0;
	public Vector2 lPressPos;
	public bool isPress;

	public GameObject[] ObjHorseShadow = new GameObject[RunV.gNoofRacingHorse+1]; 
	
	public int[] lShadowCount = new int[RunV.gNoofRacingHorse+1];
	public float[] lShadowInterval = new float[RunV.gNoofRacingHorse+1];
	
	
	public GameObject[,] ObjFootHole = new GameObject[RunV.gNoofRacingHorse+1,31];
 
	public GameObject ObjLugger_W_Race1000;
	public GameObject ObjLugger_W_Race1800;
	
	
	
	/// <summary>
	/// Static textures are filled by LoadPubTexture and shared by every MainF instance.
	/// </summary>
	[System.NonSerialized]
	public static Texture2D[] TexHorse = new Texture2D[RunV.gNoofRacingHorse+1];
	[System.NonSerialized]
	public static Texture2D[] TexHorseHair = new Texture2D[RunV.gNoofRacingHorse+1];
	[System.NonSerialized]
	public static Texture2D[] TexJockey = new Texture2D[RunV.gNoofRacingHorse+1];
	[System.NonSerialized]
	public static Texture2D[] TexHorse_Shadow = new Texture2D[6];
	[System.NonSerialized]
	public static Texture[] TexSortNo = new Texture[RunV.gNoofRacingHorse+1];
	[System.NonSerialized]
	public static Texture Texall_ColourBar;
	
	[System.NonSerialized]
	public static Texture[] TexBetW_no = new Texture[RunV.gNoofRacingHorse+1];
	/// <summary>
	/// Only entries whose first index is smaller than the second are loaded and drawn.
	/// </summary>
	[System.NonSerialized]
	public static Texture[,] TexBetQ_no = new Texture[RunV.gNoofRacingHorse+1,RunV.gNoofRacingHorse+1];  
	[System.NonSerialized]
	public static Texture TexResult;
	[System.NonSerialized]
	public static Texture[] TexResultNo = new Texture[7];
	
	[System.NonSerialized]
	public static Texture Texskip_screen01;
	[System.NonSerialized]
	public static Texture Texskip_screen02;
		
	[System.NonSerialized]
	public static Texture TexRacing_sound_ON;
	[System.NonSerialized]
	public static Texture TexRacing_sound_OFF;
	[System.NonSerialized]
	public static Texture TexRacing_music_ON;
	[System.NonSerialized]
	public static Texture TexRacing_music_OFF;
	
	public Texture2D TexMM_BG;
	public Texture2D[] TexMM_Distance = new Texture2D[14];
	public Texture2D TexMM_Line;
	public Texture2D TexMM_Mine;
	public Texture2D[] TexMM_No = new Texture2D[7];
	public Texture2D TexMM_OtherP;
	
	/// <summary>
	/// Created in LoadPubTexture at 1024×512 with depth 1.
	/// </summary>
	[System.NonSerialized]
	public static RenderTexture TexPhoto;
	

	/// <summary>
	/// Only resets flags; setting gFirstLoad true defers the heavy setup to the first Update.
	/// </summary>
	public virtual void Start() {
		RunV.gTimeElapsed = 0;
		RunV.gScreenShowPrev = 0;
		RunV.gScreenShow = 1;
		RunV.gFirstLoad = true;
		
		RunV.gRacStartTime = string.Empty;
		
		lSaveMenuSetup = false;
		
		
		Init_Button();
		
	}
	
	
	public virtual void Update () {
		// Frame time is in milliseconds; FPS is computed only when it is positive, so a zero frame
		// never divides by zero.
		RunV.gTimeElapsed = Time.deltaTime*1000;
		if(RunV.gTimeElapsed>0)
			RunV.gFPS = Mathf.Floor(1000/RunV.gTimeElapsed);
		
		// gFirstLoad is cleared first so this setup runs once. ShatinScr_Start runs last, after
		// models, audio channels and scenery are prepared.
		if (RunV.gFirstLoad){
			

			
			RunV.gFirstLoad = false;
			ShatinScr_Init();
			Prepare_HorseJockey();
			SoundF.Prepare_AudioChannel();
			Prepare_Lugger();
			Prepare_Building();
			Prepare_Land();
			
			ShatinScr_Start();
			
			RunV.gRacMode = 8;

		}else{

			ShatinScr_RenderAll();
		
				
		}
	}
	
	/// <summary>
	/// Rects use a reference layout converted by PubF.ALeft/ATop/AWidth/AHeight. The two sound
	/// rects match the spots where OnGUI draws the music and speaker icons.
	/// </summary>
	public virtual void Init_Button(){
		ButSoundOnOff = new Rect(PubF.ALeft(10), PubF.ATop(10), PubF.AWidth(48), PubF.AHeight(32));
		
		ButSpeakOnOff = new Rect(PubF.ALeft(65), PubF.ATop(10), PubF.AWidth(48), PubF.AHeight(32));
		
		ButFacebook.x = PubF.ALeft(775);
		ButFacebook.y = PubF.ATop(419);
		ButFacebook.width = PubF.AWidth(127);
		ButFacebook.height = PubF.AHeight(119);
	}
	
	public virtual void OnGUI (){
		
		int  lHorseNo=0;
		
		int  lLeft=0;
		int  lTop=0;
		int  lHorseNo1=0;
		int  lHorseNo2=0;
		
		if(MenuSkin) GUI.skin = MenuSkin;
		
		// After the photo, the result screen replaces the race overlay. A pending Facebook post is
		// pushed from here while gPostStatus is above 0.
		if(	lShowPhoto ){
				if (MenuF.gPostStatus > 0)
			 	MenuF.PostToFacebook();
				Draw_RacingResult();
		}else{
		
				Draw_MiniMap();
			
			// The placing bar shows once the last sort slot is filled and while the leader is
			// under 5000 past gRacLastDistance[1]. Six fixed slots draw the number textures for
			// positions 1–6.
			if (RunV.gRacRunSortHor[RunV.gNoofRacingHorse]>0 && RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[1] + 5000) {
				GUI.DrawTexture(new Rect(PubF.ALeft(214), PubF.ATop(570), PubF.AWidth(512), PubF.AHeight(8)), Texall_ColourBar, ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(225), PubF.ATop(505), PubF.AWidth(64), PubF.AHeight(64)), TexSortNo[RunV.gRacRunSortHor[1]], ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(312), PubF.ATop(505), PubF.AWidth(64), PubF.AHeight(64)), TexSortNo[RunV.gRacRunSortHor[2]], ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(399), PubF.ATop(505), PubF.AWidth(64), PubF.AHeight(64)), TexSortNo[RunV.gRacRunSortHor[3]], ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(486), PubF.ATop(505), PubF.AWidth(64), PubF.AHeight(64)), TexSortNo[RunV.gRacRunSortHor[4]], ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(573), PubF.ATop(505), PubF.AWidth(64), PubF.AHeight(64)), TexSortNo[RunV.gRacRunSortHor[5]], ScaleMode.StretchToFill, true, 0);
				GUI.DrawTexture(new Rect(PubF.ALeft(660), PubF.ATop(505), PubF.AWidth(64), PubF.AHeight(64)), TexSortNo[RunV.gRacRunSortHor[6]], ScaleMode.StretchToFill, true, 0);
			}
	
			// Bet icons run along the bottom from x 5. Win icons are 32 wide but advance by 28, so
			// neighbours overlap slightly.
			if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] < RunV.gRacLastDistance[1] + 5000) {
				lLeft = 5;
				lTop = 590;
				for (lHorseNo = 1; lHorseNo<=RunV.gNoofRacingHorse; lHorseNo++){
					if (BetF.gBetWinBet[lHorseNo]>0){
						// Full opacity marks the leader's win bet once gRacStatus reaches 8; other
						// bets draw at half alpha. GUI.color is restored after each one so later
						// draws are unaffected.
						if (lHorseNo == RunV.gRacRunSortHor[1] && RunV.gRacStatus >= 8)
						{
							GUI.DrawTexture(new Rect(PubF.ALeft(lLeft), PubF.ATop(lTop), PubF.AWidth(32), PubF.AHeight(32)), TexBetW_no[lHorseNo], ScaleMode.StretchToFill, true, 0);
						}
						else
						{
							GUI.color = new Color(1f, 1f, 1f, 0.5f);
							GUI.DrawTexture(new Rect(PubF.ALeft(lLeft), PubF.ATop(lTop), PubF.AWidth(32), PubF.AHeight(32)), TexBetW_no[lHorseNo], ScaleMode.StretchToFill, true, 0);
							GUI.color = new Color(1f, 1f, 1f, 1f);
						}
						lLeft = lLeft + 28;
					}
				}
				lLeft = lLeft + 5;
				// Q bets are stored with the lower number first. A pair is highlighted from status
				// 8 when it holds first and second in either order.
				for (lHorseNo1 = 1; lHorseNo1<=RunV.gNoofRacingHorse-1; lHorseNo1++){
					for (lHorseNo2 = lHorseNo1+1; lHorseNo2<=RunV.gNoofRacingHorse; lHorseNo2++){
						if (lHorseNo1 != lHorseNo2){
							if (BetF.gBetQBet[lHorseNo1,lHorseNo2]>0){
								if (RunV.gRacStatus >= 8 && ((lHorseNo1 == RunV.gRacRunSortHor[1] && lHorseNo2 == RunV.gRacRunSortHor[2]) || (lHorseNo2 == RunV.gRacRunSortHor[1] && lHorseNo1 == RunV.gRacRunSortHor[2])))
								{
									GUI.DrawTexture(new Rect(PubF.ALeft(lLeft), PubF.ATop(lTop), PubF.AWidth(64), PubF.AHeight(32)), TexBetQ_no[lHorseNo1,lHorseNo2], ScaleMode.StretchToFill, true, 0);
								}
								else
								{
									GUI.color = new Color(1f, 1f, 1f, 0.5f);
									GUI.DrawTexture(new Rect(PubF.ALeft(lLeft), PubF.ATop(lTop), PubF.AWidth(64), PubF.AHeight(32)), TexBetQ_no[lHorseNo1,lHorseNo2], ScaleMode.StretchToFill, true, 0);
									GUI.color = new Color(1f, 1f, 1f, 1f);
								}
								lLeft = lLeft + (32 + 16);
							}
						}
					}
				}
			}
			
			// gStopSound 1 shows the music-off icon; any other value shows music-on.
			if (SoundF.gStopSound == 1 ){
				
				GUI.DrawTexture(new Rect(PubF.ALeft(10), PubF.ATop(10), PubF.AWidth(48), PubF.AHeight(32)), TexRacing_music_OFF, ScaleMode.StretchToFill, true, 0);
				
			}else{
				
				GUI.DrawTexture(new Rect(PubF.ALeft(10), PubF.ATop(10), PubF.AWidth(48), PubF.AHeight(32)), TexRacing_music_ON, ScaleMode.StretchToFill, true, 0);
			}
			// The speaker toggle is drawn only when gLang is 2.
			if (RunV.gLang==2 ){
				if (SoundF.gStopSpeaker == 0 ){
					GUI.DrawTexture(new Rect(PubF.ALeft(65), PubF.ATop(10), PubF.AWidth(48), PubF.AHeight(32)), TexRacing_sound_ON, ScaleMode.StretchToFill, true, 0);
				}else{
					GUI.DrawTexture(new Rect(PubF.ALeft(65), PubF.ATop(10), PubF.AWidth(48), PubF.AHeight(32)), TexRacing_sound_OFF, ScaleMode.StretchToFill, true, 0);
				}
			}
			//Skip Button
			if (RunV.gRacRunHor[RunV.gRacRunSortHor[1]] > RunV.gRacFirstDistance[2] + 3500 && lSkipScreenLeft > -1824) {
				Draw_SkipScreen();
			}
		}
		// Input is checked on every OnGUI pass, whichever screen was drawn.
		CheckInputButton();
		MenuF.DisplaySystemInfo();
		
	}
	
	/// <summary>
	/// Resource names are built from indices; for example, pair (2,5) loads "BetQ_no2_5". Every
	/// loop starts at 1, so slot 0 stays empty.
	/// </summary>
	public virtual void LoadPubTexture(){
		int  i=0;
		int  j=0;
		
		Texall_ColourBar = (Texture)Resources.Load("all_ColourBar");
		
		for (i = 1; i<=RunV.gNoofRacingHorse; i++){
			TexSortNo[i] = (Texture)Resources.Load("No_"+i);
			TexBetW_no[i] = (Texture)Resources.Load("BetW_no"+i);
		}
		
		for (i = 1; i<=RunV.gNoofRacingHorse-1; i++){
			for (j = i+1; j<=RunV.gNoofRacingHorse; j++){
				TexBetQ_no[i,j] = (Texture)Resources.Load("BetQ_no"+i+"_"+j);
			}
		}
		
		TexResult = (Texture)Resources.Load("result"); 
		for (i = 1; i<TexResultNo.Length; i++){
			TexResultNo[i] = (Texture)Resources.Load("ResultNo"+i);
		}
		
		Texskip_screen01 = (Texture)Resources.Load("skip_screen01");
		Texskip_screen02 = (Texture)Resources.Load("skip_screen02");
		
					
		TexRacing_sound_ON = (Texture)Resources.Load("Racing_sound_ON");
		TexRacing_sound_OFF = (Texture)Resources.Load("Racing_sound_OFF");
		TexRacing_music_ON = (Texture)Resources.Load("Racing_music_ON");
		TexRacing_music_OFF = (Texture)Resources.Load("Racing_music_OFF");
		
		
		TexMM_BG = (Texture2D)Resources.Load("MM_BG");
		TexMM_Line = (Texture2D)Resources.Load("MM_Line");
		TexMM_Mine = (Texture2D)Resources.Load("MM_Mine");
		TexMM_OtherP = (Texture2D)Resources.Load("MM_OtherP");
		
		for (i = 1; i<TexMM_Distance.Length; i++)
			TexMM_Distance[i] = (Texture2D)Resources.Load("MM_Distance"+i);
	
		for (i = 1; i<TexMM_No.Length; i++)
			TexMM_No[i] = (Texture2D)Resources.Load("MM_No"+i);
		
		TexPhoto = new RenderTexture(1024, 512, 1);
	}
	
	/// <summary>
	/// Sets four fixed origin vectors that share x and y and differ only in z.
	/// </summary>
	public virtual void ShatinScr_Init (){
		lOrigin1.x = 17381.2f;
		lOrigin1.y = 32;
		lOrigin1.z = 55000;
		
		lOrigin2.x = 17381.2f;
		lOrigin2.y = 32;
		lOrigin2.z = 105000;
		
		lOrigin3.x = 17381.2f;
		lOrigin3.y = 32;
		lOrigin3.z = 55500;
		
		lOrigin4.x = 17381.2f;
		lOrigin4.y = 32;
		lOrigin4.z = 104500;
	}
	
	public virtual void GUI_Init() {
		LoadPubTexture();
	}
	
	/// <summary>
	/// Resets the race in this order: textures, gate position, RunF.PrepareDistance and
	/// InitRunVariable, per-horse transforms and action strings, gate and sound flags, camera, then
	/// gRacStatus 4.
	/// </summary>
	public virtual void ShatinScr_Start() {
		int  lHorseNo=0;
		
		GUI_Init();
		SetGatePos();
		RunF.PrepareDistance();
		RunF.InitRunVariable();
		
		for (lHorseNo = 1; lHorseNo<=RunV.gNoofRacingHorse; lHorseNo++){
			// Horses line up 150 apart: horse 1 at x 350, horse 2 at 500.
			lHorsePos[lHorseNo] = new Vector3(200 + lHorseNo * 150, 32, 0);
			lHorseRot[lHorseNo] = new Vector3(0, 180, 0);
			lHorseCamRot[lHorseNo] = new Vector3(0, 180, 0);
			lHorseLRRotY[lHorseNo] = 0;
			lHorseLRRotZ[lHorseNo] = 0;
			
			lHorseLRBoomMoveZ[lHorseNo] = 0;
			lHorseLRBoomZ[lHorseNo] = 0;
			
			lShadowCount[lHorseNo] = 1;
			
			// Emptied action strings mean the first cycle of getHorsePosition sees no previous
			// tap.
			RunV.gRacRunImageStr[lHorseNo] = string.Empty;
			RunV.gRacUserAction[lHorseNo] = string.Empty;
			RunV.gRacUserActionPrev[lHorseNo] = string.Empty;
			RunV.gRacUserActionClick[lHorseNo] = string.Empty;
		}
		
		// Both gate counters start at a random value, with the starting one counting up and the
		// control one counting down.
		lGateStartingFlag = (long)(Mathf.Floor(UnityEngine.Random.value * 300) + 1);
		lGateStartingUp = true;
		lGateControlFlag = (long)(Mathf.Floor(UnityEngine.Random.value * 300) + 1);
		lGateControlUp = false;
		lGateDelateOK = false;
		RunV.gGateOpen = false;
		lGateColor = 0;
		lGateDelateCount = 0;
		lGateHide  = false;
		
		lTakePhoto = false;
		lShowPhoto = false;
		
		lExit = false;
		
		SoundF.gGateOpenSound = false;
		SoundF.gSoundOpen = true;
		SoundF.Prepare_Speaker();
		
		for (lHorseNo = 1; lHorseNo<=RunV.gNoofRacingHorse; lHorseNo++){
			lHorseHoleCur[lHorseNo] = 0;
			lOldHorseHor[lHorseNo] = 0;
		}
		lRunCountDownFlag = 0;
		lRunCurCamMove = 0;
		lRunCamMove = 0;
		lRunCamRotY = 0;
		lScreenUpDownMove = 1;
		lScreenUpDown = 0;
		lLast400CamMove = 0;
		lCCOldStatus = 0;
		lCCStatus = 0;
		
		lRunViewerFocusHorse = 0;
		
		RunV.gMainCamera = Camera.main;
		
		RunV.gMainCamPos.x = 1033.54f;
		RunV.gMainCamPos.y= 2.1f;
		RunV.gMainCamPos.z=-21.63f;
		
		// The look-at point differs from the camera position only by −0.01 in x, so the camera
		// faces the negative x direction.
		RunV.gMainCamLookAt.x = 1033.53f;
		RunV.gMainCamLookAt.y= 2.1f;
		RunV.gMainCamLookAt.z=-21.63f;
		
		Camera.mainCamera.transform.position = RunV.gMainCamPos;
		Camera.mainCamera.transform.LookAt(RunV.gMainCamLookAt);
		
		Camera.mainCamera.fieldOfView = 30;
		
		
		lControlHorseCamNo = 1;
		RunV.gRacHaveRunning = true;
		lTempAction = string.Empty;
		// Status starts at 4; OnGUI highlights winning bets only from status 8.
		RunV.gRacStatus = 4;
		if (RunV.gViewerMode > 0) {
			RunV.gRunTempInterval = 45;
		} else {
			RunV.gRunTempInterval = 45;
		}
		
		// The running sound starts almost silent, with its direction flag set to rising.
		lRunningSoundVolume = 0.001f;
		lRunningSoundUpDown = 1;
		RunV.gJoyProInterval = 0;
	}
}
