/*
 * Tests for the Facebook, billing and banner scripts. Each test starts from a clean race day, or
 * from static state it sets itself, and runs either the whole race scene or a scene holding only
 * the script under test. It then drives frames with Race.Until and checks the static status fields
 * that the scripts share with the Facebook, FacebookAndroid, IABAndroid and AdMobAndroid classes.
 * A failure leaves a status of -1 with the no-signal box drawn, and only a later tap brings it
 * back to 0.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	// A scene with one script; the frame's time in ms, as the scene's main script keeps it
	static void Scene(Type lScript)
	{
		Engine.Reset();
		// Nothing else in this scene sets the elapsed time, so without this line any timer in the
		// lone script would never advance.
		RunV.gTimeElapsed = RaceScene.gFrameTime * 1000;
		new GameObject(lScript.Name).AddComponent(lScript);
	}

	static void TapAndRelease()
	{
		// The box closes on a tap anywhere. Until with a check that never holds runs exactly two
		// frames (i goes 0, 1, 2), one for the tap and one for its release.
		RaceScene.Tap(480, 320);
		Race.Until(() => false, 2);
	}

	// Job 8: the result screen's Facebook button posts a screenshot of the result through MenuF and FBF
	[Fact]
	public void TheResultScreenPostsToFacebook()
	{
		Race.New(14);
		MainF lMain = RaceScene.Load();
		Assert.True(Race.Until(RaceScene.ResultUp));

		// Tapping 60 past the button's corner lands inside it.
		RaceScene.Tap(lMain.ButFacebook.x + 60, lMain.ButFacebook.y + 60);
		// A check that already holds stops Until after its one frame, so the tap is handled before
		// the status is read.
		Race.Until(() => true, 1);
		Assert.Equal(1, MenuF.gPostStatus);
		Assert.True(Race.Until(() => RaceScene.Drew("MB_icon_facebook")));
		// Once the post ends, the status falls back to 0.
		Assert.True(Race.Until(() => MenuF.gPostStatus == 0, 1000));

		Assert.Equal(0, FacebookAndroid.gFBLoginStatus);
		Assert.Contains(RunV.gRacHORName[RunV.gRacRunResult[1]], Facebook.postedMessage);
		Assert.Same(FBF.gFBbytes, Facebook.postedImage);
		Assert.Equal(File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "TempScrShot.png")), Facebook.postedImage);
		Assert.Equal(new byte[] { 137, 80, 78, 71, 0, 0, 3, 192, 0, 0, 2, 128 }, new[] { 0, 1, 2, 3, 16, 17, 18, 19, 20, 21, 22, 23 }.Select(i => Facebook.postedImage[i]));
	}

	// A failed sign-in leaves -1 with the no-signal box, and a tap returns it to 0
	[Fact]
	public void AFailedSignInShowsNoSignalUntilATap()
	{
		Race.New(15);
		Scene(typeof(FBF));
		// With no local id, the sign-in can only fail.
		Facebook.localId = null;

		FBF.FacebookLogin(2, true, true);
		Assert.True(Race.Until(() => FacebookAndroid.gFBLoginStatus == -1, 10));
		Assert.True(RaceScene.Drew("MB_no_signal"));
		TapAndRelease();

		Assert.Equal(0, FacebookAndroid.gFBLoginStatus);
		Assert.Null(Facebook.postedMessage);
	}

	// Type 3 gets the player's id and name, type 5 the friends in order
	[Fact]
	public void FacebookGivesMyIdAndMyFriends()
	{
		Race.New(16);
		Scene(typeof(FBF));

		FBF.FacebookLogin(3, false, false);
		Assert.True(Race.Until(() => FacebookAndroid.gFBLoginStatus == 0, 10));
		Assert.Equal(Facebook.localId, FBF.gFBMeID);
		Assert.Equal(Facebook.localName, FBF.gFBMeName);

		FBF.FacebookLogin(5, false, false);
		Assert.True(Race.Until(() => FacebookAndroid.gFBLoginStatus == 0, 10));
		// The friends are stored from index 1, in the order of localFriends.
		Assert.Equal(2, FBF.gFBNoofFriend);
		Assert.Equal(new[] { Facebook.localFriends[0][0], Facebook.localFriends[1][0] }, new[] { FBF.gFBFriendID[1], FBF.gFBFriendID[2] });
		Assert.Equal(new[] { Facebook.localFriends[0][1], Facebook.localFriends[1][1] }, new[] { FBF.gFBFriendName[1], FBF.gFBFriendName[2] });
	}

	// Job 9: billing answers unpaid: the purchase ends failed with the no-signal box until a tap
	[Fact]
	public void APurchaseEndsUnpaidAndATapClosesTheBox()
	{
		Race.New(17);
		Scene(typeof(InAppF));
		// The status is static and may be left over from an earlier test.
		IABAndroid.gInAppStatus = 0;

		InAppF.StartInApp("credits_1000", 1, true);
		Assert.True(Race.Until(() => IABAndroid.gInAppStatus == -1, 10));
		Assert.Equal(3, IABAndroid.gInAppError);
		Assert.True(RaceScene.Drew("MB_no_signal") && RaceScene.Drew("MB_icon_google_play"));
		TapAndRelease();

		Assert.Equal(0, IABAndroid.gInAppStatus);
	}

	[Fact]
	public void APurchaseThatATestAllowsEndsBought()
	{
		Race.New(18);
		Scene(typeof(InAppF));
		IABAndroid.gInAppStatus = 0;
		// Only with this call does the next purchase succeed, ending at status 5 with error 0.
		IABAndroid.testAllowNextPurchase();

		InAppF.StartInApp("credits_1000", 1, false);

		Assert.True(Race.Until(() => IABAndroid.gInAppStatus == 5, 10));
		Assert.Equal(0, IABAndroid.gInAppError);
	}

	[Fact]
	public void APurchaseLeftUnansweredTimesOut()
	{
		// There is no Race.New or scene here: Update is called by hand while the status waits at
		// 4.
		InAppF lInApp = new GameObject("InApp").AddComponent<InAppF>();
		IABAndroid.gInAppStatus = 4;
		IABAndroid.gInAppError = 0;
		// Each Update then counts 1000 ms. Because the check stops the loop as soon as the status
		// leaves 4, lSeconds ends equal to the number of calls, so 60 calls make the 60-second
		// timeout.
		RunV.gTimeElapsed = 1000;
		int lSeconds = 0;

		while (IABAndroid.gInAppStatus == 4 && lSeconds++ < 100) lInApp.Update();

		Assert.Equal(-1, IABAndroid.gInAppStatus);
		Assert.Equal(5, IABAndroid.gInAppError);
		Assert.Equal(60, lSeconds);
	}

	// Job 10: the banner, at the size the device calls for
	[Theory]
	[InlineData(1, AdMobAndroidAd.phone320x50)]
	[InlineData(2, AdMobAndroidAd.tablet728x90)]
	public void TheBannerIsCreatedShownRefreshedAndDestroyed(int lDevice, AdMobAndroidAd lSize)
	{
		PubF.gDevice = lDevice;
		AdmobF.Admob_init("ad-unit");
		AdmobF.Admob_createBanner(0);
		Assert.True(AdMobAndroid.bannerCreated);
		Assert.Equal(lSize, AdMobAndroid.bannerType);
		Assert.Equal(AdMobAdPlacement.BottomLeft, AdMobAndroid.bannerPlacement);
		Assert.Equal(new[] { SystemInfo.deviceUniqueIdentifier }, AdMobAndroid.testDevices);
		// Hiding first means the shown flag must be set again by Admob_showBanner.
		AdMobAndroid.hideBanner(true);
		AdmobF.Admob_showBanner();
		Assert.True(AdMobAndroid.bannerShown);
		AdmobF.Admob_refreshAd();
		Assert.Equal(1, AdMobAndroid.bannerRefreshes);
		AdmobF.Admob_destroyBanner();
		Assert.False(AdMobAndroid.bannerCreated || AdMobAndroid.bannerShown);
	}
}
