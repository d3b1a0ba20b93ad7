/*
 * Assembles a running horse and jockey in the scene. Prepare_HorseJockey finds the two models and
 * their mesh objects, fills the clip-name tables, and starts both models on the looping run clip.
 * It then assigns textures that the two Prepare_*Texture methods build by layering Resources
 * images through PubF.CombineTex. Both builders run before either material is set, so lTexJockey
 * exists by the time it is assigned. OnGUI separately draws a fixed IMGUI scroll view with four
 * corner buttons.
 */
using UnityEngine;

[System.Serializable]
public class Testing : MonoBehaviour
{
	public GameObject lRunHorse,lRunJockey;
	/// <summary>
	/// Slot 0 stays empty and clip names fill slots 1 to 11, so an action number indexes the table
	/// directly.
	/// </summary>
	public string[] lRunHorseAction= new string[12];				//11個
	/// <summary>
	/// As with the horse table, slot 0 is left empty and names fill slots 1 to 17.
	/// </summary>
	public string[] lRunJockeyAction= new string[18];				//17個
	public GameObject lRunHorseRenderer,lRunJockeyRenderer;
	public Texture2D lTexHorse,lTexJockey;
	public int lCurAction;
	public bool lPress;
	
	//Shadow
	public GameObject ObjHorseShadow;
	public Texture2D[] TexHorse_Shadow =new Texture2D[6];
	public int lShadowCount;
	public float lShadowInterval;	
	public float lx,ly;

	
	
//testing
	public int toolbarint= 0;
	public string[] toolbarstrings= new string[] {"Toolbar1", "Toolbar2", "Toolbar3"};
	public int selGridInt= 0;
	public string[] selStrings= new string[] {"Grid 1", "Grid 2", "Grid 3", "Grid 4"};	
	public Vector2 scrollPosition= Vector2.zero;

	public virtual void Start()
	{
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
	}
	
	public virtual void Prepare_HorseJockey()
	{
		lRunHorse = GameObject.Find("Horse_Model");
		// After the rename, a later Find("Horse_Model") no longer returns this object, so a repeat
		// call would pick up a different model still carrying the old name.
		lRunHorse.name = "Horse_Model1";
		lRunJockey = GameObject.Find("Ridder_Model");
		lRunJockey.name = "Ridder_Model1";
		
		// Slots 1 to 8 pair matching horse and jockey clips, such as HRRunSp01 with RdRunSp01;
		// from slot 9 on the two tables differ in length and content.
		lRunHorseAction[1] = "HRRunSp01";
		lRunHorseAction[2] = "HRAddSp02";
		lRunHorseAction[3] = "HRStopSp00";
		lRunHorseAction[4] = "HRTurnLASp01";
		lRunHorseAction[5] = "HRTurnLBSp01";
		lRunHorseAction[6] = "HRTurnRASp01";
		lRunHorseAction[7] = "HRTurnRBSp01";
		lRunHorseAction[8] = "HRBigAddSp03";
		lRunHorseAction[9] = "HRStandA";
		lRunHorseAction[10] = "HRStandB";
		lRunHorseAction[11] = "HRStandE";
		lRunJockeyAction[1] = "RdRunSp01";					
		lRunJockeyAction[2] = "RdAddSp02";
		lRunJockeyAction[3] = "RdStopSp00";
		lRunJockeyAction[4] = "RdTurnLASp01";
		lRunJockeyAction[5] = "RdTurnLBSp01";
		lRunJockeyAction[6] = "RdTurnRASp01";
		lRunJockeyAction[7] = "RdTurnRBSp01";
		lRunJockeyAction[8] = "RdBigAddSp03";
		lRunJockeyAction[9] = "RdLFGASp03";
		lRunJockeyAction[10] = "RdLFGBSp03";
		lRunJockeyAction[11] = "RdRFGASp03";
		lRunJockeyAction[12] = "RdRFGBSp03";
		lRunJockeyAction[13] = "RdStandA";
		lRunJockeyAction[14] = "RdStandB";
		lRunJockeyAction[15] = "RdStandC";
		lRunJockeyAction[16] = "RdStandD";
		lRunJockeyAction[17] = "RdStandE";
		
		//Play Status
		lRunHorse.animation.wrapMode = WrapMode.Loop;
		lRunJockey.animation.wrapMode = WrapMode.Loop;
		// Wrap mode is set before Play, so the run clip started next loops; layer 0 is synced on
		// each model.
		lRunHorse.animation.SyncLayer(0);
		lRunJockey.animation.SyncLayer(0);
		lRunHorse.animation.Play(lRunHorseAction[1]);
		lRunJockey.animation.Play(lRunJockeyAction[1]);
		
		//Horse
		lRunHorseRenderer = GameObject.Find("Horse01");
		lRunHorseRenderer.name = "Horse1";
		Prepare_HorseTexture();
		Prepare_JockeyTexture();
		lRunHorseRenderer.renderer.material.mainTexture = lTexHorse;
 
       	//Jockey
 		lRunJockeyRenderer = GameObject.Find("Ridder");
		lRunJockeyRenderer.name = "Ridder1";
		lRunJockeyRenderer.renderer.material.mainTexture = lTexJockey;
	}
	
		
	public virtual void Prepare_HorseTexture()
	{
		Texture2D lBody=null,lRDCloths_03=null,lDangI_01=null,lDangI_Cloth_02=null;
		lBody = (Texture2D)Resources.Load("Horse001");
		lDangI_Cloth_02 = (Texture2D)Resources.Load("Object_001");
		lRDCloths_03 = (Texture2D)Resources.Load("Cloth_02");
		lDangI_01 = (Texture2D)Resources.Load("Cloth_No01");
		// The canvas takes the body image's size, so every overlay offset is in body-image pixels;
		// each CombineTex result replaces lTexHorse.
		lTexHorse = new Texture2D(lBody.width, lBody.height, TextureFormat.RGB24, false);
		lTexHorse = PubF.CombineTex(lTexHorse, lBody, 0, 0);
		// With a body 512 pixels high, this overlay and the next are offset to y 256, half the
		// canvas height.
		lTexHorse = PubF.CombineTex(lTexHorse, lRDCloths_03, 0, lBody.height / 2);
		lTexHorse = PubF.CombineTex(lTexHorse, lDangI_01, 0, lBody.height / 2);
		lTexHorse = PubF.CombineTex(lTexHorse, lDangI_Cloth_02, 0, 0);
		lBody = null;
		lRDCloths_03 = null;
		lDangI_01 = null;
		lDangI_Cloth_02 = null;
	}

	public virtual void Prepare_JockeyTexture()
	{
		Texture2D lBase=null,lCloth=null,lHat=null,lCloth2=null;
		lBase = (Texture2D)Resources.Load("ShirtBG");
		lCloth = (Texture2D)Resources.Load("Body1");
		lHat = (Texture2D)Resources.Load("Cap1");
		lCloth2 = (Texture2D)Resources.Load("Sleeve1");
		lTexJockey = new Texture2D(lBase.width, lBase.height, TextureFormat.RGB24, false);
		lTexJockey = PubF.CombineTex(lTexJockey, lBase, 0, 0);
		lTexJockey = PubF.CombineTex(lTexJockey, lCloth, 0, lBase.height / 2);
		lTexJockey = PubF.CombineTex(lTexJockey, lHat, 0, 0);
		// The sleeve is the only layer with a nonzero x offset, 18 pixels.
		lTexJockey = PubF.CombineTex(lTexJockey, lCloth2, 18, 0);
		lBase = null;
		lCloth = null;
		lHat = null;
		lCloth2 = null;
	}

		public virtual void OnGUI()
		{
			// Call here everything that needs to be drawn with IMGUI
			// Make a scrollview
			scrollPosition = GUI.BeginScrollView(new Rect(10, 300, 100, 100), scrollPosition, new Rect(0, 0, 220, 200));
	
			// Sample buttons at the corners of the scrollable space
			GUI.Button(new Rect(0, 0, 100, 20), "Top-left");
			// The buttons reach exactly the content edges: 120 + 100 = 220 wide, 180 + 20 = 200
			// high.
			GUI.Button(new Rect(120, 0, 100, 20), "Top-right");
			GUI.Button(new Rect(0, 180, 100, 20), "Bottom-left");
			GUI.Button(new Rect(120, 180, 100, 20), "Bottom-right");
	
			// Close the group
			GUI.EndScrollView();
		}
}
