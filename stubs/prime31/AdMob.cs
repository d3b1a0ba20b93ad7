// Stand-in for the prime31 AdMob plug-in for Android (AdMobAndroid). Ads are not rebuilt: no ad is
// fetched or shown; the stand-in keeps the banner's state (created, size, placement, shown, refreshes).
public enum AdMobAndroidAd { phone320x50, tablet728x90 }

public enum AdMobAdPlacement { BottomLeft }

public class AdMobAndroid
{
	public static string publisherId;
	public static string[] testDevices;
	public static bool bannerCreated;
	public static bool bannerShown;
	public static AdMobAndroidAd bannerType;
	public static AdMobAdPlacement bannerPlacement;
	public static int bannerRefreshes;

	public static void init(string publisherId) { AdMobAndroid.publisherId = publisherId; }
	public static void setTestDevices(string[] testDevices) { AdMobAndroid.testDevices = testDevices; }

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		bannerCreated = bannerShown = true;
		bannerType = type;
		bannerPlacement = placement;
		bannerRefreshes = 0;
	}

	public static void hideBanner(bool shouldHide) { bannerShown = bannerCreated && !shouldHide; }

	public static void destroyBanner() { bannerCreated = bannerShown = false; }

	public static void refreshAd() { if (bannerCreated) bannerRefreshes++; }
}
