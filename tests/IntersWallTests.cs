/*
 * Interstitial and wall tests. They cover showing by network name, the rate-weighted dispersion
 * cycle, the Escape key and its pending guard, the time-lag schedule, and walls shown by name or
 * by CSV link rows. A pending interstitial is shown only after its interval, so each test runs the
 * host before it reads the printed output.
 */
using UnityEngine;
using Xunit;

public class IntersTests : EngineTest
{
	[Fact]
	public void AnInterstitialByNetworkNameIsShownAfterTheInterval()
	{
		AdsManager gcAds = StartAds(null);

		gcAds.testIntersShow(new string[] { "nend" });
		// testIntersShow only marks the ad as pending; the nend line is printed once Run passes
		// the interval.
		Assert.True(gcAds.gcAdInters.bIntersShow);
		EngineHost.Run(0.1f);
		// Aid is shown by name with the AidID from ExampleScene, and the pending flag is cleared
		// after it.
		gcAds.ctrlIntersView("Aid");
		EngineHost.Run(0.1f);

		Assert.Contains("nend interstitial Show spot 70004", strOutput);
		Assert.Contains("Aid showDialog AidID aid-sample", strOutput);
		Assert.False(gcAds.gcAdInters.bIntersShow);
	}

	[Fact]
	public void DispersionShowsEachNetworkItsRateShareOfACycle()
	{
		// The rates are 1 for i-mobile, 2 for nend and 3 for Aid, with a 1-second interval. Six
		// runs of 1.5 seconds show each network its share: 1, 2 and 3.
		AdsManager gcAds = StartAds(WriteRates("1", "0,0,1,2,3,1,0,IntersUnit,1"));

		// The second call of each pair comes while the first ad is pending, and shows nothing.
		for (int i = 0; i < 6; i++)
		{
			gcAds.ctrlIntersDispersionView();
			gcAds.ctrlIntersDispersionView();
			EngineHost.Run(1.5f);
		}

		Assert.Equal(1, Count("i-mobile full screen show spot 300004"));
		Assert.Equal(2, Count("nend interstitial Show"));
		Assert.Equal(3, Count("Aid showDialog"));
	}

	[Fact]
	public void EscapeStartsAnInterstitialOnlyWhenNoneIsPending()
	{
		AdsManager gcAds = StartAds(null);

		EngineHost.PressKey(KeyCode.Escape);
		Assert.True(gcAds.gcAdInters.bIntersShow);
		// Pressing Home while the Escape ad is pending starts no second ad. The 1.5 seconds pass
		// ExampleScene's 1-second interval, so one view is counted and the flag clears.
		EngineHost.PressKey(KeyCode.Home);
		EngineHost.Run(1.5f);

		Assert.Equal(1, gcAds.gcAdInters.iUnitIntersImViewNum + gcAds.gcAdInters.iUnitIntersNendViewNum + gcAds.gcAdInters.iUnitIntersAidViewNum);
		Assert.False(gcAds.gcAdInters.bIntersShow);
	}

	[Fact]
	public void TheTimeLagScheduleShowsTheSecondNetworkOnTheLastCallOfEachCycle()
	{
		// Each call, given 4 seconds, shows i-mobile. The third call of the three-call cycle also
		// shows nend, and the counter goes back to 0.
		AdsManager gcAds = StartAds(WriteRates("1", "3,0,1,2,0,1,2,IntersW,1"));
		int[] arrIm = new int[3];
		int[] arrNend = new int[3];

		for (int i = 0; i < 3; i++)
		{
			gcAds.testIntersShow(new string[] { "TimeLag" });
			EngineHost.Run(4f);
			arrIm[i] = Count("i-mobile full screen show spot 300004");
			arrNend[i] = Count("nend interstitial Show");
		}

		Assert.Equal(new int[] { 1, 2, 3 }, arrIm);
		Assert.Equal(new int[] { 0, 0, 1 }, arrNend);
		Assert.Equal(0, gcAds.gcAdInters.iWIntersViewNum);
	}
}

public class WallTests : EngineTest
{
	[Fact]
	public void AWallByNetworkNameIsShown()
	{
		AdsManager gcAds = StartAds(null);

		gcAds.testWallShow(new string[] { "AppliPromotion" });
		// The names match ExampleScene's wall targets. Each show prints at once, without a Run.
		gcAds.testWallShow(new string[] { "imobile" });

		Assert.Contains("AppliPromotion wall", strOutput);
		Assert.Contains("AndroidAppKey=appli-promotion-key", strOutput);
		Assert.Contains("i-mobile full screen show spot 300005", strOutput);
	}

	[Fact]
	public void TheCsvWallRowsSetLinks1And2()
	{
		// Wall rows carry the network name first and the link number last. Rows 1 and 2 set links
		// 1 and 2, and these calls do not use row 3.
		AdsManager gcAds = StartAds(WriteRates("1", "AppliPromotion,0,0,0,0,0,0,Wall,1", "Adcrops,0,0,0,0,0,0,Wall,2", "imobile,0,0,0,0,0,0,Wall,3"));

		gcAds.ctrlShowWallTarget1();
		gcAds.ctrlShowWallTarget2();

		Assert.Equal("AppliPromotion", gcAds.gcAdWall.strTargetAdNetworkCommon1);
		Assert.Equal("Adcrops", gcAds.gcAdWall.strTargetAdNetworkCommon2);
		// Link 2 names Adcrops, so only link 1 prints an AppliPromotion wall.
		Assert.Equal(1, Count("AppliPromotion wall"));
		Assert.DoesNotContain("i-mobile full screen show", strOutput);
	}
}

public class UrlCommandTests : EngineTest
{
	[Fact]
	public void MoveSceneKeepsTheAdObjectsAndDropsTheOthers()
	{
		AdsManager gcAds = StartAds(null);

		// LoadLevel keeps the ad objects and drops the scene's other objects, and a banner can
		// still be shown afterwards.
		gcAds.testMoveScene(new string[] { "Game" });

		Assert.Contains("LoadLevel Game", strOutput);
		Assert.NotNull(GameObject.FindGameObjectWithTag("AdsManager"));
		Assert.NotNull(GameObject.Find("AdsBannerManager1(Clone)"));
		Assert.NotNull(GameObject.Find("AdsIconManager(Clone)"));
		Assert.NotNull(GameObject.Find("AdsIntersManager(Clone)"));
		Assert.NotNull(GameObject.Find("AdsWallManager(Clone)"));
		Assert.Null(GameObject.FindGameObjectWithTag("AppMng"));
		Assert.Null(GameObject.Find("GamePropertyMng"));
		gcAds.testBannerShow(new string[] { "2" });
		Assert.True(gcAds.C_AdBanner[1].gcAdBanner.bBannerShow);
	}

	[Fact]
	public void PlayerPrefsDeleteAllClearsTheSavedData()
	{
		AdsManager gcAds = StartAds(null);
		PPMng gcPP = GameObject.FindGameObjectWithTag("AppMng").GetComponent<PPMng>();
		gcPP.setPPExp(30);

		// testPlayerPrefsDeleteAll's clearing lasts past Clear, so the reloaded experience is the
		// default of 0.
		gcAds.testPlayerPrefsDeleteAll();
		EngineHost.Clear();
		StartAds(null);
		gcPP = GameObject.FindGameObjectWithTag("AppMng").GetComponent<PPMng>();
		gcPP.getPPExp();

		Assert.Equal(0, gcPP.iNowExp);
	}
}
