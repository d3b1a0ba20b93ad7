/*
 * Runs one Facebook task at a time as a status machine shared through
 * FacebookAndroid.gFBLoginStatus and stepped once per frame by Update. FacebookLogin picks the
 * task in gFBType and resets each task's own status. It then either starts a login (status 1) or
 * goes straight to status 4, where Update drives the chosen task. A task may post gFBbytes, read
 * the user's id and name, capture a screenshot or read friends. Callbacks and timeouts finish with
 * 0 on success or -1 on failure. OnGUI shows a message box with animated signal lights while the
 * status is non-zero, and at -1 a click resets it to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class FBF : MonoBehaviour
{
	[NonSerialized]
	public static FacebookAndroid FacebookAccess;

	[NonSerialized]
	public static int gFBType;

	[NonSerialized]
	public static int gFBPostStatus;

	[NonSerialized]
	public static string gFBPostMsg;

	[NonSerialized]
	public static int gFBGetIDStatus;

	[NonSerialized]
	public static int gFBCapScrStatus;

	[NonSerialized]
	public static int gFBGetFriendStatus;

	[NonSerialized]
	public static string[] gFBFriendID = new string[0];

	[NonSerialized]
	public static string[] gFBFriendName = new string[0];

	[NonSerialized]
	public static long gFBNoofFriend;

	/// <summary>
	/// One countdown shared by every task; each task resets it when it sends a request, and Update
	/// or FBTimeoutLogout subtracts RunV.gTimeElapsed each frame, so it is in the same units as
	/// that value.
	/// </summary>
	[NonSerialized]
	public static float gFBTimeoutInterval = 5000f;

	[NonSerialized]
	public static string gFBMeID = string.Empty;

	[NonSerialized]
	public static string gFBMeName = string.Empty;

	[NonSerialized]
	public static string gFBMeEmail = string.Empty;

	/// <summary>
	/// Counts application pauses while login is pending (status 1 or 3); the login timeout only
	/// starts counting once this reaches 2.
	/// </summary>
	[NonSerialized]
	public static int gFBLoginBox;

	[NonSerialized]
	public static byte[] gFBbytes;

	[NonSerialized]
	public static bool gFBDisplayMsgBox;

	public string[] permissions;

	public string lDataPath;

	public float lCaptureInterval;

	[NonSerialized]
	public static Texture TexMB_network_bg;

	[NonSerialized]
	public static Texture TexMB_icon_facebook;

	[NonSerialized]
	public static Texture TexMB_no_signal;

	[NonSerialized]
	public static Texture TexMB_wifi_signal_light1;

	[NonSerialized]
	public static Texture TexMB_wifi_signal_light2;

	[NonSerialized]
	public static Texture TexMB_wifi_signal_light3;

	public float lShrinkInterval;

	public int lShrink;

	public Vector2 lPressPos;

	public bool isPress;

	public float lPressHold;

	public bool lButtonUp;

	public FBF()
	{
		permissions = new string[1];
	}

	/// <summary>
	/// Ignored unless gFBLoginStatus is 0, so a running task or a failure still on screen blocks a
	/// new one. The ID and friend statuses start at 1 so their first Update step sends the request,
	/// while post and capture start at 0.
	/// </summary>
	public static void FacebookLogin(int lType, bool lDisplayMsgBox, bool lLogin)
	{
		if (FacebookAndroid.gFBLoginStatus != 0)
		{
			return;
		}
		gFBType = lType;
		gFBDisplayMsgBox = lDisplayMsgBox;
		gFBLoginBox = 0;
		gFBPostStatus = 0;
		gFBGetIDStatus = 1;
		gFBCapScrStatus = 0;
		gFBGetFriendStatus = 1;
		// Textures load only the first time a message box is wanted; a non-null TexMB_network_bg
		// is taken to mean all six are loaded.
		if (gFBDisplayMsgBox)
		{
			if (TexMB_network_bg == null)
			{
				TexMB_network_bg = (Texture)Resources.Load("MB_network_bg");
				TexMB_icon_facebook = (Texture)Resources.Load("MB_icon_facebook");
				TexMB_no_signal = (Texture)Resources.Load("MB_no_signal");
				TexMB_wifi_signal_light1 = (Texture)Resources.Load("MB_wifi_signal_light1");
				TexMB_wifi_signal_light2 = (Texture)Resources.Load("MB_wifi_signal_light2");
				TexMB_wifi_signal_light3 = (Texture)Resources.Load("MB_wifi_signal_light3");
			}
		}
		// A screenshot needs no login, and lLogin false skips the login call too, so both go
		// straight to status 4, the state in which Update runs the task.
		if (gFBType == 4)
		{
			FacebookAndroid.gFBLoginStatus = 4;
		}
		else if (lLogin)
		{
			FacebookAndroid.gFBLoginStatus = 1;
			FacebookAndroid.loginWithRequestedPermissions(new string[] { "publish_actions" });
			gFBTimeoutInterval = 5000f;
		}
		else
		{
			FacebookAndroid.gFBLoginStatus = 4;
		}
	}

	/// <summary>
	/// Statuses 1 and 3 wait for login, 2 is turned into 4, and at 4 the branch for gFBType
	/// advances its own status. Tasks finish by setting gFBLoginStatus to 0 or -1, which makes
	/// later frames return early and leaves the result to OnGUI.
	/// </summary>
	public virtual void Update()
	{
		if (FacebookAndroid.gFBLoginStatus == 1)
		{
			// Only after two pauses does the countdown start; each FBTimeoutLogout call spends one
			// frame's time.
			if (gFBLoginBox >= 2)
			{
				FBTimeoutLogout();
			}
			return;
		}
		if (FacebookAndroid.gFBLoginStatus == 2)
		{
			FacebookAndroid.gFBLoginStatus = 4;
			return;
		}
		if (FacebookAndroid.gFBLoginStatus == 3)
		{
			if (gFBLoginBox >= 2)
			{
				FBTimeoutLogout();
			}
			return;
		}
		if (FacebookAndroid.gFBLoginStatus != 4)
		{
			return;
		}
		if (gFBType == 2)
		{
			switch (gFBPostStatus)
			{
			// Status 0 only spends one frame before the post is sent.
			case 0:
				gFBPostStatus = 1;
				break;
			case 1:
				Facebook.instance.postImage(gFBbytes, gFBPostMsg, FBPostImageHandler);
				gFBPostStatus = 2;
				// The post gets 60000 on the shared countdown, and case 2 spends it through
				// FBTimeoutLogout until FBPostImageHandler sets the result.
				gFBTimeoutInterval = 60000f;
				break;
			case 2:
				FBTimeoutLogout();
				break;
			case 3:
				FacebookAndroid.gFBLoginStatus = 0;
				break;
			case 4:
				FacebookAndroid.gFBLoginStatus = -1;
				break;
			}
		}
		if (gFBType == 3)
		{
			switch (gFBGetIDStatus)
			{
			case 1:
				// Fields are cleared first so the empty-ID check in FBGetIDHandler cannot pass on
				// an earlier result.
				gFBMeID = string.Empty;
				gFBMeName = string.Empty;
				gFBMeEmail = string.Empty;
				Facebook.instance.graphRequest("me?fields=id,name", FBGetIDHandler);
				gFBGetIDStatus = 2;
				gFBTimeoutInterval = 30000f;
				break;
			case 2:
				// Example: with 16 subtracted each frame, the 30000 budget runs out after about
				// 1875 frames, and the task fails with status 4.
				gFBTimeoutInterval -= RunV.gTimeElapsed;
				if (gFBTimeoutInterval <= 0f)
				{
					gFBGetIDStatus = 4;
					FacebookAndroid.gFBLoginStatus = -1;
				}
				break;
			case 3:
				FacebookAndroid.gFBLoginStatus = 0;
				break;
			case 4:
				FacebookAndroid.gFBLoginStatus = -1;
				break;
			}
		}
		if (gFBType == 4)
		{
			switch (gFBCapScrStatus)
			{
			case 0:
				// The old file is deleted so the File.Exists poll below can only see the new
				// capture.
				lDataPath = Application.persistentDataPath + "/TempScrShot.png";
				if (System.IO.File.Exists(lDataPath))
				{
					System.IO.File.Delete(lDataPath);
				}
				Application.CaptureScreenshot("TempScrShot.png");
				gFBCapScrStatus = 1;
				lCaptureInterval = 0f;
				break;
			case 1:
				// The file is read only once at least 2000 has passed and it exists; e.g. at 2000
				// with no file yet, polling continues each frame until the file appears or 10000
				// is reached, which fails the capture.
				lCaptureInterval += RunV.gTimeElapsed;
				if (lCaptureInterval >= 10000f)
				{
					gFBCapScrStatus = 3;
					FacebookAndroid.gFBLoginStatus = -1;
				}
				else if (lCaptureInterval >= 2000f && System.IO.File.Exists(lDataPath))
				{
					gFBbytes = System.IO.File.ReadAllBytes(lDataPath);
					gFBCapScrStatus = 2;
					FacebookAndroid.gFBLoginStatus = 0;
				}
				break;
			}
		}
		// Only type 5 continues past here.
		if (gFBType != 5)
		{
			return;
		}
		switch (gFBGetFriendStatus)
		{
		case 1:
			Facebook.instance.getFriends(FBGetFriendHandler);
			gFBGetFriendStatus = 2;
			gFBTimeoutInterval = 30000f;
			break;
		case 2:
			gFBTimeoutInterval -= RunV.gTimeElapsed;
			if (gFBTimeoutInterval <= 0f)
			{
				gFBGetFriendStatus = 4;
				FacebookAndroid.gFBLoginStatus = -1;
			}
			break;
		case 3:
			FacebookAndroid.gFBLoginStatus = 0;
			break;
		case 4:
			FacebookAndroid.gFBLoginStatus = -1;
			break;
		}
	}

	public static void FacebookInit(string lAppID)
	{
		FacebookAndroid.init(lAppID);
	}

	public static void FacebookLogout()
	{
		FacebookAndroid.logout();
	}

	/// <summary>
	/// A null error counts as success; the result object is not read.
	/// </summary>
	public virtual void FBPostImageHandler(string error, object result)
	{
		if (error == null)
		{
			gFBPostStatus = 3;
			Debug.Log("Post Image Success");
			FacebookAndroid.gFBLoginStatus = 0;
		}
		else
		{
			gFBPostStatus = 4;
			Debug.Log("FBPostImageHandler=" + error);
			FacebookAndroid.gFBLoginStatus = -1;
		}
	}

	/// <summary>
	/// ResultLogger.logObject fills ResultLogger.gRLStr, which the loop consumes token by token:
	/// gGDArr[0] is used as the next token and gGDArr[1] as the rest, split on RunV.gSep. A token
	/// equal to "id" or "name" takes the token after it as its value; other tokens are skipped. The
	/// loop runs while PubF.inStr reports a "~" in what remains.
	/// </summary>
	public virtual void FBGetIDHandler(string error, object result)
	{
		Debug.Log("FBGetIDHandler");
		if (error == null)
		{
			ResultLogger.logObject(result);
			string lField = null;
			while (PubF.inStr(ResultLogger.gRLStr, "~") > 0)
			{
				RunV.gGDArr = PubF.getData(ResultLogger.gRLStr, RunV.gSep);
				ResultLogger.gRLStr = RunV.gGDArr[1];
				lField = RunV.gGDArr[0];
				if (lField == "id")
				{
					RunV.gGDArr = PubF.getData(ResultLogger.gRLStr, RunV.gSep);
					ResultLogger.gRLStr = RunV.gGDArr[1];
					gFBMeID = RunV.gGDArr[0];
				}
				else if (lField == "name")
				{
					RunV.gGDArr = PubF.getData(ResultLogger.gRLStr, RunV.gSep);
					ResultLogger.gRLStr = RunV.gGDArr[1];
					gFBMeName = RunV.gGDArr[0];
				}
			}
			Debug.Log("gRLStr=" + ResultLogger.gRLStr + " / " + gFBMeID + " / " + gFBMeName);
			// Success needs an ID; a reply without one fails even though error was null.
			if (gFBMeID == string.Empty)
			{
				FacebookAndroid.gFBLoginStatus = -1;
				gFBGetIDStatus = 4;
			}
			else
			{
				FacebookAndroid.gFBLoginStatus = 0;
				gFBGetIDStatus = 3;
			}
		}
		else
		{
			FacebookAndroid.gFBLoginStatus = -1;
			gFBGetIDStatus = 4;
		}
	}

	public virtual void FBGetFriendHandler(string error, object result)
	{
		Debug.Log("FBGetFriendHandler");
		if (error == null)
		{
			ResultLogger.logObject(result);
			Debug.Log("gRLCount=" + ResultLogger.gRLCount);
			Debug.Log("gRLStr=" + ResultLogger.gRLStr);
			gFBNoofFriend = ResultLogger.gRLCount;
			if (gFBNoofFriend > 0)
			{
				// Arrays get one spare slot because lFriendNo is incremented before use, so
				// friends sit at indexes 1 to gFBNoofFriend; e.g. gRLCount 3 gives length 4. Each
				// name lands in the slot of the id read before it, and index 0 is only written by
				// a name seen before any id.
				gFBFriendID = new string[gFBNoofFriend + 1];
				gFBFriendName = new string[gFBNoofFriend + 1];
				string lField = null;
				int lFriendNo = 0;
				while (PubF.inStr(ResultLogger.gRLStr, "~") > 0)
				{
					RunV.gGDArr = PubF.getData(ResultLogger.gRLStr, RunV.gSep);
					ResultLogger.gRLStr = RunV.gGDArr[1];
					lField = RunV.gGDArr[0];
					if (lField == "id")
					{
						lFriendNo++;
						RunV.gGDArr = PubF.getData(ResultLogger.gRLStr, RunV.gSep);
						ResultLogger.gRLStr = RunV.gGDArr[1];
						gFBFriendID[lFriendNo] = RunV.gGDArr[0];
					}
					else if (lField == "name")
					{
						RunV.gGDArr = PubF.getData(ResultLogger.gRLStr, RunV.gSep);
						ResultLogger.gRLStr = RunV.gGDArr[1];
						gFBFriendName[lFriendNo] = RunV.gGDArr[0];
					}
				}
			}
			// A successful reply with a count of 0 still succeeds, and the friend arrays keep
			// their previous contents.
			FacebookAndroid.gFBLoginStatus = 0;
			gFBGetFriendStatus = 3;
		}
		else
		{
			FacebookAndroid.gFBLoginStatus = -1;
			gFBGetFriendStatus = 4;
		}
	}

	/// <summary>
	/// Spends one frame of the shared countdown; once it reaches zero or below, logs out and leaves
	/// gFBLoginStatus at -1 so OnGUI shows the failure icon.
	/// </summary>
	public virtual void FBTimeoutLogout()
	{
		gFBTimeoutInterval -= RunV.gTimeElapsed;
		if (gFBTimeoutInterval <= 0f)
		{
			FacebookAndroid.logout();
			if (FacebookAndroid.gFBLoginStatus == 4 && gFBPostStatus == 2)
			{
				FacebookAndroid.gFBLoginStatus = -1;
			}
			else
			{
				FacebookAndroid.gFBLoginStatus = -1;
			}
			Debug.Log("FBTimeoutLogout=" + FacebookAndroid.gFBLoginStatus);
		}
	}

	public virtual void OnApplicationPause()
	{
		Debug.Log("OnApplicationPause");
		if (FacebookAndroid.gFBLoginStatus == 1 || FacebookAndroid.gFBLoginStatus == 3)
		{
			gFBLoginBox++;
			Debug.Log("gFBLoginBox=true=" + gFBLoginBox);
		}
	}

	/// <summary>
	/// Drawn on a 960 by 640 layout: the box is centred and the icons sit at fixed positions.
	/// </summary>
	public virtual void OnGUI()
	{
		if (FacebookAndroid.gFBLoginStatus == 0)
		{
			return;
		}
		// Stays hidden at status 4 while gFBPostStatus is at most 1 and no screenshot exists at
		// lDataPath. lDataPath is set only by the capture task, and File.Exists returns false for
		// null. The ID and friend tasks leave gFBPostStatus at 0, so their box shows at status 4
		// only if a screenshot file already exists.
		if (FacebookAndroid.gFBLoginStatus == 4 && gFBPostStatus <= 1 && !System.IO.File.Exists(lDataPath))
		{
			return;
		}
		if (gFBDisplayMsgBox)
		{
			PubF.DrawSimpleTexture(TexMB_network_bg, (960 - TexMB_network_bg.width) / 2, (640 - TexMB_network_bg.height) / 2);
			PubF.DrawSimpleTexture(TexMB_icon_facebook, 510, 269);
			// Failure: the no-signal icon blinks, drawn while lShrinkInterval climbs to 400 and
			// hidden while it falls back to 0; MouseUp lets a click end the failure.
			if (FacebookAndroid.gFBLoginStatus == -1)
			{
				if (lShrink == 0)
				{
					lShrinkInterval += RunV.gTimeElapsed;
					PubF.DrawSimpleTexture(TexMB_no_signal, 411, 269);
					if (lShrinkInterval >= 400f)
					{
						lShrink = 1;
					}
				}
				else
				{
					lShrinkInterval -= RunV.gTimeElapsed;
					if (lShrinkInterval <= 0f)
					{
						lShrink = 0;
					}
				}
				MouseUp();
				return;
			}
			// Progress: lShrink steps 1, 2, 3, 1 every 400 to animate the lights; on the first
			// frame lShrink can still be 0, which falls to the else branch and draws the third
			// light.
			lShrinkInterval += RunV.gTimeElapsed;
			if (lShrinkInterval >= 400f)
			{
				lShrink++;
				if (lShrink > 3)
				{
					lShrink = 1;
				}
				lShrinkInterval = 0f;
			}
			if (lShrink == 1)
			{
				PubF.DrawSimpleTexture(TexMB_wifi_signal_light1, 416, 285);
			}
			else if (lShrink == 2)
			{
				PubF.DrawSimpleTexture(TexMB_wifi_signal_light2, 416, 285);
			}
			else
			{
				PubF.DrawSimpleTexture(TexMB_wifi_signal_light3, 416, 285);
			}
		}
	}

	/// <summary>
	/// Called from OnGUI, so Event.current is set. A mouse release sets gFBLoginStatus to 0, which
	/// hides the box and lets FacebookLogin start again; with no release and no touches the
	/// position is set to -100 as a no-press marker.
	/// </summary>
	public virtual void MouseUp()
	{
		lPressPos.x = Event.current.mousePosition.x;
		lPressPos.y = Event.current.mousePosition.y;
		lButtonUp = false;
		if (Input.GetMouseButtonUp(0))
		{
			lButtonUp = true;
		}
		else if (Input.touchCount == 0)
		{
			lPressPos.x = -100f;
			lPressPos.y = -100f;
		}
		isPress = false;
		if (!isPress && lButtonUp && lPressPos.x != -100f && lPressPos.x != -100f)
		{
			FacebookAndroid.gFBLoginStatus = 0;
			isPress = true;
		}
	}
}
