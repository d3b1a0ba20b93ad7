/*
 * Runs an in-app purchase as a status machine in IABAndroid.gInAppStatus, stepped once per frame
 * by Update. StartInApp stores the product and quantity and sets status 1. Update then initialises
 * billing, buys the product at status 3 and waits for IABAndroid.gInAppError to report the result.
 * It stops the billing service on timeouts, on errors 3 and 4 and at status 45. OnGUI shows the
 * same message box as the Facebook flow, using MenuF's textures, and at -1 a click resets status
 * and error to 0.
 */
using System;
using UnityEngine;

[Serializable]
public class InAppF : MonoBehaviour
{
	[NonSerialized]
	public static IABAndroid InAppAccess;

	[NonSerialized]
	public static string[] gInAppProductID = new string[1];

	[NonSerialized]
	public static int gInAppQty;

	[NonSerialized]
	public static bool gInAppMsgbox;

	public float lInitInterval;

	public float lShrinkInterval;

	public int lShrink;

	public Vector2 lPressPos;

	public bool isPress;

	public float lPressHold;

	public bool lButtonUp;

	/// <summary>
	/// Does nothing unless idle at status 0, so a running purchase or a failure still on screen is
	/// not replaced; only one product is held, in slot 0.
	/// </summary>
	public static void StartInApp(string lProductID, int lQty, bool lDisplayMsgBox)
	{
		if (IABAndroid.gInAppStatus == 0)
		{
			IABAndroid.gInAppStatus = 1;
			IABAndroid.gInAppError = 0;
			gInAppMsgbox = lDisplayMsgBox;
			gInAppProductID[0] = lProductID;
			gInAppQty = lQty;
		}
	}

	/// <summary>
	/// Statuses 1 and 3 issue a call and move on at once; 2 and 4 count lInitInterval up with
	/// RunV.gTimeElapsed until the status changes or the limit passes, then fail with error 5.
	/// </summary>
	public virtual void Update()
	{
		switch (IABAndroid.gInAppStatus)
		{
		case 1:
			IABAndroid.init("YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY");
			IABAndroid.gInAppStatus = 2;
			lInitInterval = 0f;
			break;
		case 2:
			lInitInterval += RunV.gTimeElapsed;
			if (lInitInterval >= 30000f)
			{
				IABAndroid.gInAppStatus = -1;
				IABAndroid.gInAppError = 5;
				IABAndroid.stopBillingService();
			}
			break;
		case 3:
			IABAndroid.purchaseProduct(gInAppProductID[0]);
			IABAndroid.gInAppStatus = 4;
			lInitInterval = 0f;
			break;
		case 4:
			lInitInterval += RunV.gTimeElapsed;
			if (lInitInterval >= 60000f)
			{
				IABAndroid.gInAppStatus = -1;
				IABAndroid.gInAppError = 5;
				IABAndroid.stopBillingService();
			}
			else if (IABAndroid.gInAppError == 3)
			{
				IABAndroid.gInAppStatus = -1;
				IABAndroid.stopBillingService();
			}
			else if (IABAndroid.gInAppError == 4)
			{
				IABAndroid.gInAppStatus = 0;
				IABAndroid.stopBillingService();
			}
			break;
		// Status 45 becomes 5 with the service stopped; OnGUI keeps the progress box up at 5
		// because it is non-zero.
		case 45:
			IABAndroid.gInAppStatus = 5;
			IABAndroid.stopBillingService();
			break;
		}
	}

	public virtual void OnGUI()
	{
		if (IABAndroid.gInAppStatus == 0)
		{
			return;
		}
		if (gInAppMsgbox)
		{
			// MenuF's textures must already be loaded here, since .width is read from
			// TexMB_network_bg.
			PubF.DrawSimpleTexture(MenuF.TexMB_network_bg, (960 - MenuF.TexMB_network_bg.width) / 2, (640 - MenuF.TexMB_network_bg.height) / 2);
			PubF.DrawSimpleTexture(MenuF.TexMB_icon_google_play, 510, 269);
			if (IABAndroid.gInAppStatus == -1)
			{
				if (lShrink == 0)
				{
					lShrinkInterval += RunV.gTimeElapsed;
					PubF.DrawSimpleTexture(MenuF.TexMB_no_signal, 411, 269);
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
				PubF.DrawSimpleTexture(MenuF.TexMB_wifi_signal_light1, 416, 285);
			}
			else if (lShrink == 2)
			{
				PubF.DrawSimpleTexture(MenuF.TexMB_wifi_signal_light2, 416, 285);
			}
			else
			{
				PubF.DrawSimpleTexture(MenuF.TexMB_wifi_signal_light3, 416, 285);
			}
		}
	}

	/// <summary>
	/// Same as FBF.MouseUp except that the no-touch marker is only set when PubF.gDevice is 1 or 2;
	/// a click clears both status and error to 0.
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
		else if (PubF.gDevice == 1 || PubF.gDevice == 2)
		{
			if (Input.touchCount == 0)
			{
				lPressPos.x = -100f;
				lPressPos.y = -100f;
			}
		}
		isPress = false;
		if (!isPress && lButtonUp && lPressPos.x != -100f && lPressPos.x != -100f)
		{
			IABAndroid.gInAppStatus = 0;
			IABAndroid.gInAppError = 0;
			isPress = true;
		}
	}
}
