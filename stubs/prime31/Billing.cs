// Stand-in for the prime31 in-app billing plug-in for Android (IABAndroid), with the game's own additions
// (gInAppStatus, gInAppError). Billing is not rebuilt: as the plug-in's events would, on a later frame, it
// reports billing ready after init (gInAppStatus = 3) and answers every purchase unpaid (gInAppError = 3).
// Only a test's own call (testAllowNextPurchase) lets one purchase go through (gInAppStatus = 45).
using UnityEngine;

public class IABAndroid
{
	public static int gInAppStatus;
	public static int gInAppError;
	static bool sAllowNext;

	public static void testAllowNextPurchase() { sAllowNext = true; }

	public static void init(string publicKey)
	{
		Engine.Later(() => gInAppStatus = 3);
	}

	public static void purchaseProduct(string productId)
	{
		Engine.Later(() =>
		{
			if (sAllowNext) gInAppStatus = 45;
			else gInAppError = 3;
			sAllowNext = false;
		});
	}

	public static void stopBillingService() { }
}
