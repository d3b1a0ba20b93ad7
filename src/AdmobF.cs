/*
 * Static wrappers over the AdMobAndroid plugin: they initialise it with a key, mark the running
 * device as a test device, and create, show, refresh or destroy a bottom-left banner.
 */
using System;
using UnityEngine;

[Serializable]
public class AdmobF : MonoBehaviour
{
    [NonSerialized]
    public static AdMobAndroid AdmobAccess;

    public static void Admob_init(string lAdmobKey)
    {
        AdMobAndroid.init(lAdmobKey);
        AdMobAndroid.setTestDevices(new string[] { SystemInfo.deviceUniqueIdentifier });
    }

    public static void Admob_createBanner(int lPos)
    {
        // A device value of 2 picks the 728x90 tablet banner; any other value gets the 320x50
        // phone banner.
        if (PubF.gDevice == 2)
            AdMobAndroid.createBanner(AdMobAndroidAd.tablet728x90, AdMobAdPlacement.BottomLeft);
        else
            AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, AdMobAdPlacement.BottomLeft);
    }

    public static void Admob_showBanner()
    {
        AdMobAndroid.hideBanner(false);
    }

    public static void Admob_destroyBanner()
    {
        AdMobAndroid.destroyBanner();
    }

    public static void Admob_refreshAd()
    {
        AdMobAndroid.refreshAd();
    }
}
