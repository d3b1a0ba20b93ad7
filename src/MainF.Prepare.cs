/*
 * Sets up the race scene and moves a race forward step by step. Prepare_HorseJockey finds each
 * runner's horse, shadow and jockey objects by numbered names and places them. It sets their
 * animation clips to loop and calls Prepare_HorseTexture and Prepare_JockeyTexture to build one
 * texture per runner. Prepare_Lugger, Prepare_Building and Prepare_Land rename a source object and
 * point every object with a given name at its material through SharedMaterialSameName. StartRun
 * resets the race globals in RunV, and each StartCalRunning call advances one step, records
 * finishers in order, and ties off the final times once the race is over. Runner arrays are
 * indexed from 1.
 */
using UnityEngine;

public partial class MainF : MonoBehaviour
{
	/// <summary>
	/// Each call adds another 8 to lCCViewFrustum, so repeated calls keep adding to it.
	/// </summary>
	public virtual void iPhoneVersionAdjectView ()
	{
		{
			lCCViewFrustum = lCCViewFrustum + 8 ;
		}
	}

	public virtual void Prepare_HorseJockey ()
	{
		int i, j ;
		// The scene must hold objects named Horse_Model1..N, HorseShadow1..N and Ridder_Model1..N,
		// where N is gNoofRacingHorse. If one is missing, GameObject.Find returns null and the
		// next line throws.
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
			{
				RunV.gRunHorse [i] = GameObject.Find ("Horse_Model" + i) ;
				// The horse's rotation is reset before the yaw is read, so every horse ends at a
				// yaw of exactly 90 (0 + 90). The jockey block below does not reset rotation
				// first, so it adds 90 to whatever yaw the jockey already had.
				RunV.gRunHorse [i].transform.position = new Vector3 (0, 0, (-30)) ;
				RunV.gRunHorse [i].transform.rotation = Quaternion.identity ;
				float lTmpAngle = RunV.gRunHorse [i].transform.eulerAngles.y + 90 ;
				Vector3 lTmpEuler = RunV.gRunHorse [i].transform.eulerAngles ;
				lTmpEuler.y = lTmpAngle ;
				RunV.gRunHorse [i].transform.eulerAngles = lTmpEuler ;
			}
			{
				ObjHorseShadow [i] = GameObject.Find ("HorseShadow" + i) ;
				ObjHorseShadow [i].transform.localScale = new Vector3 (0.13f, 1, 0.6f) ;
				// Reading renderer.materials on shadow 1 gives that renderer its own material
				// instances. Every shadow, including shadow 1 itself, then uses that set as its
				// shared materials.
				ObjHorseShadow [i].renderer.sharedMaterials = ObjHorseShadow [1].renderer.materials ;
			}
			{
				RunV.gRunJockey [i] = GameObject.Find ("Ridder_Model" + i) ;
				RunV.gRunJockey [i].transform.position = new Vector3 (0, 0, (-30)) ;
				float lTmpAngle = RunV.gRunJockey [i].transform.eulerAngles.y + 90 ;
				Vector3 lTmpEuler = RunV.gRunJockey [i].transform.eulerAngles ;
				lTmpEuler.y = lTmpAngle ;
				RunV.gRunJockey [i].transform.eulerAngles = lTmpEuler ;
			}
		}
		// The horse table fills slots 1 to 11 and the jockey table fills slots 1 to 17. The loops
		// below hard-code these counts, so adding a clip means changing both the table and the
		// loop bound.
		RunV.gRunHorseAction [1] = "HRRunSp01" ;
		RunV.gRunHorseAction [2] = "HRAddSp02" ;
		RunV.gRunHorseAction [3] = "HRStopSp00" ;
		RunV.gRunHorseAction [4] = "HRTurnLASp01" ;
		RunV.gRunHorseAction [5] = "HRTurnLBSp01" ;
		RunV.gRunHorseAction [6] = "HRTurnRASp01" ;
		RunV.gRunHorseAction [7] = "HRTurnRBSp01" ;
		RunV.gRunHorseAction [8] = "HRBigAddSp03" ;
		RunV.gRunHorseAction [9] = "HRStandA" ;
		RunV.gRunHorseAction [10] = "HRStandB" ;
		RunV.gRunHorseAction [11] = "HRStandE" ;
		RunV.gRunJockeyAction [1] = "RdRunSp01" ;
		RunV.gRunJockeyAction [2] = "RdAddSp02" ;
		RunV.gRunJockeyAction [3] = "RdStopSp00" ;
		RunV.gRunJockeyAction [4] = "RdTurnLASp01" ;
		RunV.gRunJockeyAction [5] = "RdTurnLBSp01" ;
		RunV.gRunJockeyAction [6] = "RdTurnRASp01" ;
		RunV.gRunJockeyAction [7] = "RdTurnRBSp01" ;
		RunV.gRunJockeyAction [8] = "RdBigAddSp03" ;
		RunV.gRunJockeyAction [9] = "RdLFGASp03" ;
		RunV.gRunJockeyAction [10] = "RdLFGBSp03" ;
		RunV.gRunJockeyAction [11] = "RdRFGASp03" ;
		RunV.gRunJockeyAction [12] = "RdRFGBSp03" ;
		RunV.gRunJockeyAction [13] = "RdStandA" ;
		RunV.gRunJockeyAction [14] = "RdStandB" ;
		RunV.gRunJockeyAction [15] = "RdStandC" ;
		RunV.gRunJockeyAction [16] = "RdStandD" ;
		RunV.gRunJockeyAction [17] = "RdStandE" ;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
			for (j = 1; j <= 11; j++)
				RunV.gRunHorse [i].animation [RunV.gRunHorseAction [j]].wrapMode = WrapMode.Loop ;
			for (j = 1; j <= 17; j++)
				RunV.gRunJockey [i].animation [RunV.gRunJockeyAction [j]].wrapMode = WrapMode.Loop ;
			// Animation.SyncLayer(0) keeps the clips on layer 0 in step with one another, so the
			// looping gaits blend without drifting apart.
			RunV.gRunHorse [i].animation.SyncLayer (0) ;
			RunV.gRunJockey [i].animation.SyncLayer (0) ;
		}
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
			RunV.gRunHorseRenderer [i] = GameObject.Find ("Horse" + i) ;
			Prepare_HorseTexture (i) ;
			if (i > 1)
				RunV.gRunHorseRenderer [i].renderer.sharedMaterials = RunV.gRunHorseRenderer [1].renderer.materials ;
			RunV.gRunHorseRenderer [i].renderer.material.mainTexture = TexHorse [i] ;
			// The second material slot, index 1, receives the hair texture.
			RunV.gRunHorseRenderer [i].renderer.materials [1].SetTexture ("_MainTex", TexHorseHair [i]) ;
			ObjHorseShadow [i].renderer.material.mainTexture = TexHorse_Shadow [1] ;
		}
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
			RunV.gRunJockeyRenderer [i] = GameObject.Find ("Ridder" + i) ;
			Prepare_JockeyTexture (i) ;
			// The jockey body gets horse 1's material as its shared material and then its own
			// composed TexJockey texture.
			RunV.gRunJockeyRenderer [i].renderer.sharedMaterial = RunV.gRunHorseRenderer [1].renderer.material ;
			RunV.gRunJockeyRenderer [i].renderer.material.mainTexture = TexJockey [i] ;
			// Find("Whip") returns one object named Whip, and renaming it to Whip+i lets the next
			// iteration find a different one. The scene therefore needs at least N whips. After
			// this line, gRunJockeyRenderer[i] refers to the whip, not the jockey body.
			RunV.gRunJockeyRenderer [i] = GameObject.Find ("Whip") ;
			RunV.gRunJockeyRenderer [i].name = "Whip" + i ;
			RunV.gRunJockeyRenderer [i].renderer.sharedMaterial = RunV.gRunHorseRenderer [1].renderer.material ;
			RunV.gRunJockeyRenderer [i].renderer.material.mainTexture = TexJockey [i] ;
		}
		{
			// Optimization: Foot Hole
			if (PubF.gDevice == 2) {
				// When gDevice is 2, the scene's FootHole becomes template [1,1]. Thirty holes are
				// made per runner: every other [i,j] pair is cloned at the template's position.
				// The array must allow indexes up to [N,30].
				ObjFootHole [1, 1] = GameObject.Find ("FootHole") ;
				ObjFootHole [1, 1].transform.localScale = new Vector3 (0.09f, 1, 0.13f) ;
				for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
					for (j = 1; j <= 30; j++) {
						if (i > 1 || j > 1) {
							{
								ObjFootHole [i, j] = (GameObject)Instantiate (ObjFootHole [1, 1], ObjFootHole [1, 1].transform.position, Quaternion.identity) ;
								ObjFootHole [i, j].renderer.sharedMaterials = ObjFootHole [1, 1].renderer.materials ;
							}
						}
					}
				}
			}
		}
	}

	public virtual void Prepare_HorseTexture (int lHorseNo)
	{
		int i ;
		Texture2D lTmpTexHorse = null ;
		Texture2D lTmpTexCloth = null ;
		Texture2D lTmpTexClothMakoto = null ;
		Texture2D lTmpTexObject = null ;
		lTmpTexHorse = (Texture2D)Resources.Load ("Horse0" + (PubF.Right ("00" + RunV.gRacHORHR [lHorseNo], 2))) ;
		// The overlay number is Floor(Random.value * 9) + 1; for example, a value of 0.5 gives 5.
		// Each call can therefore pick a different overlay.
		lTmpTexObject = (Texture2D)Resources.Load ("Object_0" + (PubF.Right ("00" + (Mathf.Floor (Random.value * 9) + 1), 2))) ;
		lTmpTexCloth = (Texture2D)Resources.Load ("Cloth_02") ;
		lTmpTexClothMakoto = (Texture2D)Resources.Load ("Cloth_No0" + lHorseNo) ;
		// A blank ARGB32 canvas the size of the coat texture is filled by PubF.CombineTex in this
		// order: coat at (0,0), cloth and number cloth at (0, h/2), then the object overlay at
		// (0,0). For example, a coat 512 pixels high places both cloth layers at y=256.
		TexHorse [lHorseNo] = new Texture2D (lTmpTexHorse.width, lTmpTexHorse.height, TextureFormat.ARGB32, false) ;
		TexHorse [lHorseNo] = PubF.CombineTex (TexHorse [lHorseNo], lTmpTexHorse, 0, 0) ;
		TexHorse [lHorseNo] = PubF.CombineTex (TexHorse [lHorseNo], lTmpTexCloth, 0, lTmpTexHorse.height / 2) ;
		TexHorse [lHorseNo] = PubF.CombineTex (TexHorse [lHorseNo], lTmpTexClothMakoto, 0, lTmpTexHorse.height / 2) ;
		TexHorse [lHorseNo] = PubF.CombineTex (TexHorse [lHorseNo], lTmpTexObject, 0, 0) ;

		// The hair texture is loaded directly by name from gRacHORHair and is not combined with
		// anything.
		TexHorseHair [lHorseNo] = (Texture2D)Resources.Load ("HorseHair" + RunV.gRacHORHair [lHorseNo]) ;
		lTmpTexHorse = null ;
		lTmpTexCloth = null ;
		lTmpTexClothMakoto = null ;
		lTmpTexObject = null ;
		{
			// All five shadow textures are reloaded on every call, which means once per runner.
			for (i = 1; i <= 5; i++) TexHorse_Shadow [i] = (Texture2D)Resources.Load ("Horse_Shadow" + i) ;
		}
	}

	public virtual void Prepare_JockeyTexture (int lHorseNo)
	{
		Texture2D lTmpTexShirt = null ;
		Texture2D lTmpTexBody = null ;
		Texture2D lTmpTexCap = null ;
		Texture2D lTmpTexSleeve = null ;
		lTmpTexShirt = (Texture2D)Resources.Load ("ShirtBG") ;
		lTmpTexBody = (Texture2D)Resources.Load ("Body" + RunV.gRacUserBody [lHorseNo]) ;
		lTmpTexCap = (Texture2D)Resources.Load ("Cap" + RunV.gRacUserCap [lHorseNo]) ;
		lTmpTexSleeve = (Texture2D)Resources.Load ("Sleeve" + RunV.gRacUserSleeve [lHorseNo]) ;
		// The shirt texture sets the canvas size. The body is placed at half the shirt height, the
		// cap at the origin, and the sleeve 18 pixels in from the left.
		TexJockey [lHorseNo] = new Texture2D (lTmpTexShirt.width, lTmpTexShirt.height, TextureFormat.ARGB32, false) ;
		TexJockey [lHorseNo] = PubF.CombineTex (TexJockey [lHorseNo], lTmpTexShirt, 0, 0) ;
		TexJockey [lHorseNo] = PubF.CombineTex (TexJockey [lHorseNo], lTmpTexBody, 0, lTmpTexShirt.height / 2) ;
		TexJockey [lHorseNo] = PubF.CombineTex (TexJockey [lHorseNo], lTmpTexCap, 0, 0) ;
		TexJockey [lHorseNo] = PubF.CombineTex (TexJockey [lHorseNo], lTmpTexSleeve, 18, 0) ;
		lTmpTexShirt = null ;
		lTmpTexBody = null ;
		lTmpTexCap = null ;
		lTmpTexSleeve = null ;
	}

	public virtual void Prepare_Lugger ()
	{
		GameObject lTmpObj = null ;
		lTmpObj = GameObject.Find ("Lugger_W_RA01") ;
		// The source is renamed first so that SharedMaterialSameName's search for "Lugger_W_RA01"
		// does not find and rename the source object itself.
		lTmpObj.name = "Lugger_W_RA01_Source" ;
		{
			SharedMaterialSameName (lTmpObj, "Lugger_W_RA01", null) ;
			SharedMaterialSameName (lTmpObj, "Lugger_W_RB01", null) ;
			SharedMaterialSameName (lTmpObj, "Lugger_W_RACorner", null) ;
			SharedMaterialSameName (lTmpObj, "Lugger_W_RC01", null) ;
			SharedMaterialSameName (lTmpObj, "Lugger_W_RD01", null) ;
			SharedMaterialSameName (lTmpObj, "Lugger_W_S01", null) ;
			SharedMaterialSameName (lTmpObj, "Lugger_W_Sand_01", null) ;
			SharedMaterialSameName (lTmpObj, "Lugger_WinPoint_Grass", null) ;
			SharedMaterialSameName (lTmpObj, "Lugger_WinPoint_Sand", null) ;
		}
		lTmpObj = null ;
		ObjLugger_W_Race1000 = GameObject.Find ("Lugger_W_Race1000") ;
		ObjLugger_W_Race1800 = GameObject.Find ("Lugger_W_Race1800") ;
		// A distance of 1000 shows only the 1000 board, and 1600 or 1800 shows only the 1800
		// board. Any other distance hides both. The fields are cleared afterward, so later code
		// cannot reach these objects through them.
		if (RunV.gRacDistance == 1000)
			ObjLugger_W_Race1000.renderer.enabled = true ;
		else
			ObjLugger_W_Race1000.renderer.enabled = false ;
		if (RunV.gRacDistance == 1600 || RunV.gRacDistance == 1800)
			ObjLugger_W_Race1800.renderer.enabled = true ;
		else
			ObjLugger_W_Race1800.renderer.enabled = false ;
		ObjLugger_W_Race1000 = null ;
		ObjLugger_W_Race1800 = null ;
	}

	public virtual void Prepare_GateDoor ()
	{
	}

	public virtual void Prepare_Building ()
	{
		GameObject lTmpObj = null ;
		lTmpObj = GameObject.Find ("WinPointObj_A") ;
		lTmpObj.name = "WinPointObj_A_Source" ;
		{
			SharedMaterialSameName (lTmpObj, "WinPointObj_A", null) ;
			SharedMaterialSameName (lTmpObj, "WinPointOBJ_BFlower", null) ;
		}
		lTmpObj = null ;
		lTmpObj = GameObject.Find ("SPGrasswall01") ;
		lTmpObj.name = "SPGrasswall01_Source" ;
		{
			SharedMaterialSameName (lTmpObj, "SPGrasswall01", null) ;
		}
		lTmpObj = null ;
		{
			RunV.gTV5Object = GameObject.Find ("TV05") ;
			RunV.gTV6Object = GameObject.Find ("TV06") ;
			// TV06 was captured into gTV6Object before this call, so gTV6Object still points to it
			// after SharedMaterialSameName renames it to TV06_SM1.
			SharedMaterialSameName (RunV.gTV5Object, "TV06", null) ;
			SharedMaterialSameName (RunV.gTV5Object, "TV07", null) ;
		}
		{
			lTmpObj = null ;
		}
		lTmpObj = GameObject.Find ("Box3583") ;
		lTmpObj.name = "Box3583_Source" ;
		{
			SharedMaterialSameName (lTmpObj, "Box3582", null) ;
			SharedMaterialSameName (lTmpObj, "Box3584", null) ;
		}
		lTmpObj = null ;
	}

	public virtual void Prepare_Land ()
	{
		GameObject lTmpObj = null ;
		int i ;
		int k ;
		lTmpObj = GameObject.Find ("Track_Grass01") ;
		lTmpObj.name = "Track_Grass01_Source" ;
		// Each track family renames piece 01 to _Source and makes pieces 2 to 38, 2 to 14, 2 to 14
		// and 2 to 20 share its material. The suffix is built by PubF.Right.
		for (i = 2; i <= 38; i++) SharedMaterialSameName (lTmpObj, "Track_Grass" + (PubF.Right ("0" + i, 2)), null) ;
		lTmpObj = GameObject.Find ("Track_Grass_Rotat01") ;
		lTmpObj.name = "Track_Grass_Rotat01_Source" ;
		for (i = 2; i <= 14; i++) SharedMaterialSameName (lTmpObj, "Track_Grass_Rotat" + (PubF.Right ("0" + i, 2)), null) ;
		lTmpObj = GameObject.Find ("Track_Land01") ;
		lTmpObj.name = "Track_Land01_Source" ;
		for (i = 2; i <= 14; i++) SharedMaterialSameName (lTmpObj, "Track_Land" + (PubF.Right ("0" + i, 2)), null) ;
		lTmpObj = GameObject.Find ("Track_Land_Rotat01") ;
		lTmpObj.name = "Track_Land_Rotat01_Source" ;
		for (i = 2; i <= 20; i++) SharedMaterialSameName (lTmpObj, "Track_Land_Rotat" + (PubF.Right ("0" + i, 2)), null) ;
		lTmpObj = null ;
	}

	/// <summary>
	/// With a non-empty name, the method finds objects by that name one at a time. Each one is
	/// renamed name_SM1, name_SM2 and so on, which removes it from the next Find, so the loop stops
	/// once no object carries the name. Each found object shares lSourceObj's renderer.material.
	/// With an empty name, only lTargetObj is handled, gaining the suffix _SM.
	/// </summary>
	public virtual void SharedMaterialSameName (GameObject lSourceObj, string lName, GameObject lTargetObj)
	{
		int lOrder ;
		if (lName != "") {
			GameObject lTmpObj = null ;
			lOrder = 1 ;
			while (true) {
				lTmpObj = GameObject.Find (lName) ;
				if (lTmpObj == null)
					break ;
				lTmpObj.name = lName + "_SM" + lOrder ;
				lTmpObj.renderer.sharedMaterial = lSourceObj.renderer.material ;
				lOrder++ ;
			}
			lTmpObj = null ;
		}
		else {
			lTargetObj.name = lTargetObj.name + "_SM" ;
			lTargetObj.renderer.sharedMaterial = lSourceObj.renderer.material ;
		}
	}

	public static void StartRun ()
	{
		int i ;
		RunV.gRacGroup = 0 ;
		RunV.gRacType = 1 ;
		RunV.gRacTestMode = 1 ;
		RunV.gFinishWait18 = false ;
		RunV.gRacFastRecord = 0 ;
		RunV.gRacUserControlHorse = 0 ;
		RunV.gRacControlView = false ;
		// The time limit depends on distance and weather and is set before any runner data.
		// getComputerHorse fills every runner before CalHorseRunningValue runs for any runner.
		RunV.gRacLastTime = RunF.getRacLastTime (RunV.gRacDistance, RunV.gRacWeather) ;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
			RunV.gRacRunStandNo [i] = i ;
			RunF.getComputerHorse (i, RunV.gRacClass, (int)RunV.gRacDistance) ;
		}
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) RunV.gHorseAnimationFirstTime [i] = true ;
		for (i = 1; i <= RunV.gNoofRacingHorse; i++) RunF.CalHorseRunningValue (i) ;
	}

	public virtual void StartCalRunning ()
	{
		int lType = 0 ;
		int i, lFinishCount = 0, j ;
		int lOrder = 0 ;
		int lHorseNo ;
		long lTempTime ;
		float lTempTime2 ;
		float lTempValue ;
		bool lIsEvenSign ;
		lType = 0 ;
		// Positions are stored at 100 times the distance in meters, so the line is
		// gRacDistance*100. Type 1 means the runner in the last result slot has passed the line
		// plus 20 m; for 1000 m that is 102000. Type 2 means at least three runners have finished
		// and some runner's time exceeds gRacLastTime. Type 0 is an ordinary step.
		if (RunV.gRacRunHor [RunV.gRacRunResult [RunV.gNoofRacingHorse]] > (RunV.gRacDistance + 20) * 100)
			lType = 1 ;
		else {
			if (RunV.gRacRunResult [3] > 0) {
				for (i = 1; i <= RunV.gNoofRacingHorse; i++)
					if (RunV.gRacRunTime [i] > RunV.gRacLastTime) {
						lType = 2 ;
						break ;
					}
			}
		}
		if (lType == 0) {
			for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
				// A runner still held by a gate delay counts down 7 per step. Its time keeps
				// running, but its position does not move.
				if (RunV.gRacRunGateDelate [i] > 0) {
					RunV.gRacRunGateDelate [i] = RunV.gRacRunGateDelate [i] - 7 ;
					if (!RunV.gRacRunFinish [i]) {
						RunF.CalRacTime (i) ;
						RunV.gRacRunTime [i] += RunV.gRacTimeFlag ;
					}
				}
				else {
					// The previous position is saved before getHorsePosition moves the runner.
					// This lets the finish time be interpolated back to the exact moment of
					// crossing.
					RunV.gRacRunTempHor [i] = RunV.gRacRunHor [i] ;
					getHorsePosition (i) ;
					if (!RunV.gRacRunFinish [i]) {
						RunF.CalRacTime (i) ;
						RunV.gRacRunTime [i] += RunV.gRacTimeFlag ;
						if (RunV.gRacRunHor [i] >= RunV.gRacDistance * 100) {
							RunV.gRacUserAction [i] = "" ;
							RunV.gRacUserActionPrev [i] = "" ;
							lFinishCount++ ;
							RunV.gRacRunTempResult [lFinishCount] = i ;
							// The overshoot time is Floor((hor - line) / (hor - prev) *
							// gRacTimeFlag), and the actual time is the step time minus that
							// amount. A runner that did not move gets an overshoot of 0.
							if (RunV.gRacRunHor [i] - RunV.gRacRunTempHor [i] <= 0)
								lTempTime = 0 ;
							else
								lTempTime = (long)Mathf.Floor ((RunV.gRacRunHor [i] - RunV.gRacDistance * 100) / (RunV.gRacRunHor [i] - RunV.gRacRunTempHor [i]) * RunV.gRacTimeFlag) ;
							RunV.gRacRunTempDiffTime [i] = lTempTime ;
							RunV.gRacRunTempActTime [i] = RunV.gRacRunTime [i] - lTempTime ;
						}
					}
				}
			}
			// Each pass picks the remaining finisher with the smallest actual time, appends it to
			// gRacRunResult and zeroes its slot. Setting i to 0 makes the outer loop restart at 1,
			// and it ends when every slot in the list is zero.
			if (lFinishCount > 0) {
				for (i = 1; i <= lFinishCount; i++) {
					if (RunV.gRacRunTempResult [i] > 0) {
						for (j = 2; j <= lFinishCount; j++) {
							if (RunV.gRacRunTempResult [j] > 0 && RunV.gRacRunTempActTime [RunV.gRacRunTempResult [j]] < RunV.gRacRunTempActTime [RunV.gRacRunTempResult [i]])
								i = j ;
						}
						lHorseNo = RunV.gRacRunTempResult [i] ;
						RunV.gRacRunTempResult [i] = 0 ;
						// If another runner finishing in the same step has an identical actual
						// time, the margin is 0. Otherwise each unfinished runner is rewound by
						// this finisher's overshoot. The smallest remaining gap to the line
						// becomes the margin, or 1 if the rewound runner is already past the line.
						// The value -110 means no margin was found, and gRacRunWinDistance is then
						// left unchanged.
						lIsEvenSign = false ;
						for (j = 1; j <= lFinishCount; j++) {
							if (i != j && RunV.gRacRunTempResult [j] > 0 && RunV.gRacRunTempActTime [RunV.gRacRunTempResult [j]] == RunV.gRacRunTempActTime [lHorseNo]) {
								lIsEvenSign = true ;
								break ;
							}
						}
						lTempTime2 = -110 ;
						if (lIsEvenSign)
							lTempTime2 = 0 ;
						else {
							for (j = 1; j <= RunV.gNoofRacingHorse; j++) {
								if (lHorseNo != j && !RunV.gRacRunFinish [j]) {
									lTempValue = RunV.gRacRunHor [j] - Mathf.Floor (RunV.gRacRunTempDiffTime [lHorseNo] / RunV.gRacTimeFlag * (RunV.gRacRunHor [j] - RunV.gRacRunTempHor [j])) ;
									if (lTempValue < RunV.gRacDistance * 100) {
										if (lTempTime2 == -110 || lTempTime2 > RunV.gRacDistance * 100 - lTempValue)
											lTempTime2 = RunV.gRacDistance * 100 - lTempValue ;
									}
									else
										lTempTime2 = 1 ;
								}
							}
						}
						RunV.gRacTempResult++ ;
						RunV.gRacRunResult [RunV.gRacTempResult] = lHorseNo ;
						RunV.gRacRunTime [lHorseNo] = RunV.gRacRunTempActTime [lHorseNo] ;
						RunV.gRacRunFinish [lHorseNo] = true ;
						if (lTempTime2 != -110)
							RunV.gRacRunWinDistance [lHorseNo] = (long)lTempTime2 ;
						i = 0 ;
					}
				}
			}
		}
		else if (lType == 1 || lType == 2) {
			// Later result slots are made no faster than earlier ones by setting each time to the
			// earlier time plus 1. Unfinished runners are then appended in runner-number order
			// with negative times -slot. The win distance of the runner placed just before each
			// one is set to 9999.
			if (lType == 2) {
				for (i = 1; i <= RunV.gNoofRacingHorse - 1; i++)
					if (RunV.gRacRunResult [i] > 0 && RunV.gRacRunResult [i + 1] > 0 && RunV.gRacRunTime [RunV.gRacRunResult [i]] > RunV.gRacRunTime [RunV.gRacRunResult [i + 1]])
						RunV.gRacRunTime [RunV.gRacRunResult [i + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [i]] + 1 ;
				for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
					if (RunV.gRacRunResult [i] == 0) {
						lOrder = i ;
						break ;
					}
				}
				for (i = 1; i <= RunV.gNoofRacingHorse; i++) {
					if (!RunV.gRacRunFinish [i]) {
						RunV.gRacRunResult [lOrder] = i ;
						RunV.gRacRunTime [i] = -1 * lOrder ;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [lOrder - 1]] = 9999 ;
						RunV.gRacRunFinish [i] = true ;
						lOrder++ ;
					}
				}
			}
			// Win Distance
			if (RunV.gRacRunTime [RunV.gRacRunResult [1]] == RunV.gRacRunTime [RunV.gRacRunResult [2]] && RunV.gRacRunTime [RunV.gRacRunResult [2]] == RunV.gRacRunTime [RunV.gRacRunResult [3]]) {
				RunV.gRacRunTime [RunV.gRacRunResult [3]] = RunV.gRacRunTime [RunV.gRacRunResult [3]] + 1 ;
				RunV.gRacRunWinDistance [RunV.gRacRunResult [2]] = 1 ;
				for (i = 3; i <= RunV.gNoofRacingHorse - 1; i++)
					if (RunV.gRacRunTime [RunV.gRacRunResult [i]] >= RunV.gRacRunTime [RunV.gRacRunResult [i + 1]]) {
						RunV.gRacRunTime [RunV.gRacRunResult [i + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [i]] + 1 ;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [i]] = 1 ;
					}
					else
						break ;
			}
			if (RunV.gRacRunTime [RunV.gRacRunResult [2]] == RunV.gRacRunTime [RunV.gRacRunResult [3]] && RunV.gRacRunTime [RunV.gRacRunResult [3]] == RunV.gRacRunTime [RunV.gRacRunResult [4]]) {
				RunV.gRacRunTime [RunV.gRacRunResult [4]] = RunV.gRacRunTime [RunV.gRacRunResult [4]] + 1 ;
				RunV.gRacRunWinDistance [RunV.gRacRunResult [3]] = 1 ;
				for (i = 4; i <= RunV.gNoofRacingHorse - 1; i++)
					if (RunV.gRacRunTime [RunV.gRacRunResult [i]] >= RunV.gRacRunTime [RunV.gRacRunResult [i + 1]]) {
						RunV.gRacRunTime [RunV.gRacRunResult [i + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [i]] + 1 ;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [i]] = 1 ;
					}
					else
						break ;
			}
			if (RunV.gRacRunTime [RunV.gRacRunResult [3]] == RunV.gRacRunTime [RunV.gRacRunResult [4]]) {
				RunV.gRacRunTime [RunV.gRacRunResult [4]] = RunV.gRacRunTime [RunV.gRacRunResult [4]] + 1 ;
				RunV.gRacRunWinDistance [RunV.gRacRunResult [3]] = 1 ;
				for (i = 4; i <= RunV.gNoofRacingHorse - 1; i++)
					if (RunV.gRacRunTime [RunV.gRacRunResult [i]] >= RunV.gRacRunTime [RunV.gRacRunResult [i + 1]]) {
						RunV.gRacRunTime [RunV.gRacRunResult [i + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [i]] + 1 ;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [i]] = 1 ;
					}
					else
						break ;
			}
			if (RunV.gRacRunTime [RunV.gRacRunResult [4]] == RunV.gRacRunTime [RunV.gRacRunResult [5]]) {
				RunV.gRacRunTime [RunV.gRacRunResult [5]] = RunV.gRacRunTime [RunV.gRacRunResult [5]] + 1 ;
				RunV.gRacRunWinDistance [RunV.gRacRunResult [4]] = 1 ;
				for (i = 5; i <= RunV.gNoofRacingHorse - 1; i++)
					if (RunV.gRacRunTime [RunV.gRacRunResult [i]] >= RunV.gRacRunTime [RunV.gRacRunResult [i + 1]]) {
						RunV.gRacRunTime [RunV.gRacRunResult [i + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [i]] + 1 ;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [i]] = 1 ;
					}
					else
						break ;
			}
			// A dead heat for first place is split only when gRacGroup is above 0. StartRun sets
			// gRacGroup to 0, so in runs it starts a tie for first stays as it is.
			if (RunV.gRacGroup > 0 && RunV.gRacRunTime [RunV.gRacRunResult [1]] == RunV.gRacRunTime [RunV.gRacRunResult [2]]) {
				RunV.gRacRunTime [RunV.gRacRunResult [2]] = RunV.gRacRunTime [RunV.gRacRunResult [2]] + 1 ;
				RunV.gRacRunWinDistance [RunV.gRacRunResult [1]] = 1 ;
				for (i = 2; i <= RunV.gNoofRacingHorse - 1; i++)
					if (RunV.gRacRunTime [RunV.gRacRunResult [i]] >= RunV.gRacRunTime [RunV.gRacRunResult [i + 1]]) {
						RunV.gRacRunTime [RunV.gRacRunResult [i + 1]] = RunV.gRacRunTime [RunV.gRacRunResult [i]] + 1 ;
						RunV.gRacRunWinDistance [RunV.gRacRunResult [i]] = 1 ;
					}
					else
						break ;
			}
			// Status 9 is set only on the type 1 and type 2 paths, after the tie handling.
			RunV.gRacStatus = 9 ;
		}
	}
}
