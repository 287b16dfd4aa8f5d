/*
 * Start-up tests for the ad scene built by ExampleScene and started through EngineTest's StartAds.
 * They cover the AdsManager singleton, the screen metrics, the cloned managers and the first
 * banner. They also cover fetching the rate CSV, caching it by version and still starting when the
 * fetch fails. The last groups cover the AdsLook overlay and GamePropertyMng's level and placement
 * values.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class AdsStartTests : EngineTest
{
	[Fact]
	public void AdsStartCreatesTheAdObjectsStartsThemAndShowsBanner1()
	{
		AdsManager gcAds = StartAds(null);

		Assert.Same(gcAds, AdsManager.instance);
		// The FGBase tests show that the default screen is 720 by 1280. At that size the width
		// density is 360, and 1.125 is 360 / 320; the narrow test's 320 gives 1.
		Assert.Equal(360, gcAds.iWDensity);
		Assert.Equal(640, gcAds.iHDensity);
		Assert.Equal(1.125f, gcAds.fRatioCalc);
		Assert.Equal(3, gcAds.iAddMarginTop);
		Assert.True(gcAds.bAdAwake);
		Assert.NotNull(GameObject.Find("AdsIntersManager(Clone)"));
		Assert.NotNull(GameObject.Find("AdsWallManager(Clone)"));
		Assert.NotNull(GameObject.Find("AdsIconManager(Clone)"));
		// Only banner 1 is shown at start; banner 2 waits for a show request.
		Assert.True(gcAds.C_AdBanner[0].gcAdBanner.bBannerShow);
		Assert.False(gcAds.C_AdBanner[1].gcAdBanner.bBannerShow);
		// ExampleScene sets bUseAirTrack, so start-up prints the AirTrack line.
		Assert.Contains("AirTrack start", strOutput);
	}

	[Fact]
	public void ANarrowScreenKeepsRatioOneAndNoMargin()
	{
		// A 640 by 1136 screen yields a width density of 320, so the ratio is 320 / 320 = 1 and no
		// top margin is added.
		Screen.SetResolution(640, 1136, true);

		AdsManager gcAds = StartAds(null);

		Assert.Equal(320, gcAds.iWDensity);
		Assert.Equal(1f, gcAds.fRatioCalc);
		Assert.Equal(0, gcAds.iAddMarginTop);
	}

	[Fact]
	public void OnlyTheFirstAdsManagerIsKeptUntilItIsDestroyed()
	{
		AdsManager gcFirst = StartAds(null);
		GameObject goSecond = new GameObject("AdsManager2");
		goSecond.AddComponent<AdsManager>();

		Assert.Same(gcFirst, AdsManager.instance);
		// Unity's == on objects is true once an object is destroyed. Assert.Null compares plain
		// references and would not see this.
		Assert.True(goSecond == null);

		// Clear drops the scene, so the next start registers a new instance.
		EngineHost.Clear();
		AdsManager gcNext = StartAds(null);
		Assert.Same(gcNext, AdsManager.instance);
	}
}

public class RateFileTests : EngineTest
{
	/// <summary>
	/// In these tests, banner and icon rows read as refresh seconds, then the Adfurikun, i-mobile
	/// and nend rates, with the type and slot number last. Banner 1's total is 2 + 1 + 1 = 4 and
	/// the icon's is 1 + 2 = 3. In the IntersUnit row, columns 3 to 5 are the i-mobile, nend and
	/// Aid rates and column 6 is the interval, giving a total of 2 + 1 + 3 = 6 and an interval of
	/// 4.
	/// </summary>
	static readonly string[] arrRate = {
		"20,2,1,1,0,0,0,Banner,1",
		"25,5,3,0,0,0,0,Banner,2",
		"15,0,1,2,0,0,0,Icon,1",
		"0,0,2,1,3,4,0,IntersUnit,1",
	};

	[Fact]
	public void RatesReachTheSlotsAndTheCsvAndItsVersionAreKept()
	{
		string strUrl = WriteRates("3", arrRate);

		AdsManager gcAds = StartAds(strUrl);

		AdsBannerManager gcBanner1 = gcAds.C_AdBanner[0].gcAdBanner;
		AdsBannerManager gcBanner2 = gcAds.C_AdBanner[1].gcAdBanner;
		AdsIconManager gcIcon = gcAds.C_AdIcon[0].gcAdIcon;
		Assert.True(gcAds.bAdAwake);
		Assert.Equal(20f, gcBanner1.fBannerRefreshRate);
		Assert.Equal(4, gcBanner1.iBannerTotalRate);
		Assert.Equal(25f, gcBanner2.fBannerRefreshRate);
		Assert.Equal(0, gcBanner2.iBannerAdfuriRate);
		Assert.Equal(3, gcBanner2.iBannerImRate);
		Assert.Equal(0, gcBanner2.iBannerNendRate);
		Assert.Equal(15f, gcIcon.fIconRefreshRate);
		Assert.Equal(3, gcIcon.iIconTotalRate);
		Assert.Equal(6, gcAds.gcAdInters.iUnitIntersTotalRate);
		Assert.Equal(4f, gcAds.gcAdInters.fUnitInterVal);
		// The version from AndroidVer.txt is saved under AdRateVer. The CSV from the server folder
		// under strDataDir is copied into temporaryCachePath.
		Assert.Equal(3, PlayerPrefs.GetInt("AdRateVer"));
		Assert.Equal(File.ReadAllText(Path.Combine(strDataDir, "server", "Android.csv")),
			File.ReadAllText(Path.Combine(Application.temporaryCachePath, "Android.csv")));
	}

	[Fact]
	public void TheCacheIsReadUntilTheVersionIsNewer()
	{
		string strUrl = WriteRates("3", arrRate);
		StartAds(strUrl);
		EngineHost.Clear();
		// The version is still 3 but the refresh is now 40, so the cached CSV is read and banner 1
		// stays at 20. Version 4 then fetches the new file and saves 4.
		WriteRates("3", arrRate[0].Replace("20,", "40,"));

		Assert.Equal(20f, StartAds(strUrl).C_AdBanner[0].gcAdBanner.fBannerRefreshRate);

		EngineHost.Clear();
		WriteRates("4", arrRate[0].Replace("20,", "40,"));

		Assert.Equal(40f, StartAds(strUrl).C_AdBanner[0].gcAdBanner.fBannerRefreshRate);
		Assert.Equal(4, PlayerPrefs.GetInt("AdRateVer"));
	}

	[Fact]
	public void AFailedFetchStillStartsTheAds()
	{
		string strDir = Path.Combine(strDataDir, "empty");
		Directory.CreateDirectory(strDir);

		// The folder holds neither file, so the fetch fails and the ads start with ExampleScene's
		// values, such as the refresh of 30.
		AdsManager gcAds = StartAds("file://" + strDir);

		Assert.True(gcAds.bAdAwake);
		Assert.Equal(30f, gcAds.C_AdBanner[0].gcAdBanner.fBannerRefreshRate);

		EngineHost.Clear();
		// There is a version file but no CSV, and AdRateVer stays 0, so a failed CSV fetch does
		// not record the version.
		File.WriteAllText(Path.Combine(strDir, "AndroidVer.txt"), "2");

		Assert.True(StartAds("file://" + strDir).bAdAwake);
		Assert.Equal(0, PlayerPrefs.GetInt("AdRateVer"));

		// A version that is not a number, such as an error page served as a success.
		EngineHost.Clear();
		File.WriteAllText(Path.Combine(strDir, "AndroidVer.txt"), "<html>");

		Assert.True(StartAds("file://" + strDir).bAdAwake);
	}
}

public class AdsLookTests : EngineTest
{
	[Fact]
	public void OverlayShowsTheWidthDensityAndTheImobileErrorText()
	{
		StartAds(null);

		GameObject.Find("AdsIconManager(Clone)").SendMessage("imobileSdkAdsSpotDidFail", "E42");
		// The overlay prints during a frame, so Run lets one frame pass after the message.
		EngineHost.Run(0.1f);

		Assert.Contains("Width Density : 360", strOutput);
		Assert.Contains("エラー番号 : :E42", strOutput);
		Assert.Contains("オブジェクト名 : :AdsIconManager(Clone)", strOutput);
	}
}

public class GamePropertyMngTests : EngineTest
{
	[Fact]
	public void NextLevelExperienceFollowsTheSavedLevel()
	{
		ExampleScene.Build(null);
		PPMng gcPP = GameObject.FindGameObjectWithTag("AppMng").GetComponent<PPMng>();
		GamePropertyMng gcProp = GameObject.Find("GamePropertyMng").GetComponent<GamePropertyMng>();

		// iNeedExpNextLv follows the level PPMng has loaded, so after each SetInt the level is
		// reloaded with getPPNowLv before getNextLvExp runs. Levels 1, 5, 11 and 15 give 70, 610,
		// 2430 and 2430.
		gcProp.getNextLvExp();
		Assert.Equal(70, gcProp.iNeedExpNextLv);

		PlayerPrefs.SetInt("NowLv", 5);
		gcPP.getPPNowLv();
		gcProp.getNextLvExp();
		Assert.Equal(610, gcProp.iNeedExpNextLv);

		foreach (int iLv in new int[] { 11, 15 })
		{
			PlayerPrefs.SetInt("NowLv", iLv);
			gcPP.getPPNowLv();
			gcProp.getNextLvExp();
			Assert.Equal(2430, gcProp.iNeedExpNextLv);
		}
	}

	[Fact]
	public void Stage1PlacementTakesItsYRangeFromTheWalls()
	{
		ExampleScene.Build(null);
		GamePropertyMng gcProp = GameObject.Find("GamePropertyMng").GetComponent<GamePropertyMng>();

		// The y range comes from the positions ExampleScene gives WallDown and WallTop, -480 and
		// 560. Entry 11 has the same lower limit.
		gcProp.setCharaPosData();

		Assert.Equal(-234f, gcProp.arrS_CPDT[0].fXposMin);
		Assert.Equal(234f, gcProp.arrS_CPDT[0].fXposMax);
		Assert.Equal(-176f, gcProp.arrS_CPDT[0].fYPosPivotDiff);
		Assert.Equal(-480f, gcProp.arrS_CPDT[0].fYposMin);
		Assert.Equal(560f, gcProp.arrS_CPDT[0].fYposMax);
		Assert.Equal(-480f, gcProp.arrS_CPDT[11].fYposMin);
	}
}
