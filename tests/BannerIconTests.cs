/*
 * Banner and icon tests on the ExampleScene ads. They check that each network gets its rate share
 * of a refresh cycle and that a show request made before start is replayed. They also check that
 * repeated shows keep one refresh timer, how i-mobile readiness and its fallback behave, the
 * non-Japanese path, and icon rotation between i-mobile and nend.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class BannerTests : EngineTest
{
	static int Views(AdsBannerManager gcBanner)
	{
		return gcBanner.iBannerAdfuriViewNum + gcBanner.iBannerImViewNum + gcBanner.iBannerNendViewNum;
	}

	[Fact]
	public void EachNetworkGetsItsRateShareOfACycleThenTheCountsStartAgain()
	{
		AdsBannerManager gcBanner = StartAds(null).C_AdBanner[0].gcAdBanner;

		// Banner 1's rates of 3, 2 and 1 make a cycle of six views. The view at start plus five
		// 30-second refreshes fill it, and the next refresh starts the counts again at 1.
		EngineHost.Run(5 * 30f);

		Assert.Equal(3, gcBanner.iBannerAdfuriViewNum);
		Assert.Equal(2, gcBanner.iBannerImViewNum);
		Assert.Equal(1, gcBanner.iBannerNendViewNum);

		EngineHost.Run(30f);
		Assert.Equal(1, Views(gcBanner));
	}

	[Fact]
	public void AShowRequestBeforeTheStartIsReplayedAndHideStopsTheRefresh()
	{
		string strDir = Path.Combine(strDataDir, "empty");
		Directory.CreateDirectory(strDir);
		// The empty folder makes the fetch fail. The ads are not awake right after Build, so the
		// show is held and replayed once Run lets the start finish.
		AdsManager gcAds = ExampleScene.Build("file://" + strDir);
		AdsBannerManager gcBanner = gcAds.C_AdBanner[1].gcAdBanner;

		gcAds.testBannerShow(new string[] { "2" });
		Assert.False(gcAds.bAdAwake);
		EngineHost.Run(0.5f);

		Assert.True(gcBanner.bBannerShow);
		Assert.Equal(1, Views(gcBanner));

		gcAds.testBannerHide(new string[] { "2" });
		// After Hide, 60 seconds bring no refresh, so the view count stays at 1.
		EngineHost.Run(60f);

		Assert.False(gcBanner.bBannerShow);
		Assert.Equal(1, Views(gcBanner));
	}

	[Fact]
	public void AShowWhileShowingKeepsOneRefreshTimer()
	{
		AdsManager gcAds = StartAds(null);
		AdsBannerManager gcBanner = gcAds.C_AdBanner[1].gcAdBanner;

		gcAds.testBannerShow(new string[] { "2" });
		gcAds.testBannerShow(new string[] { "2" });
		// Two shows give two views and 30 seconds give one refresh, making 3; a second timer would
		// make 4.
		EngineHost.Run(30f);

		Assert.Equal(3, Views(gcBanner));
	}

	[Fact]
	public void TheFallbackForAnImobilePickNotYetReadyIsHiddenOnTheNextPick()
	{
		AdsManager gcAds = ExampleScene.Build(WriteRates("1", "30,1,1,1,0,0,0,Banner,1"));
		AdsBannerManager gcBanner = gcAds.C_AdBanner[0].gcAdBanner;
		// Adfurikun and nend counted as seen, so the first pick is i-mobile and the next is nend.
		gcBanner.iBannerAdfuriViewNum = 1;
		gcBanner.iBannerNendViewNum = 1;
		// Half a second lets the start and the first pick run.
		EngineHost.Run(0.5f);
		Assert.Equal(1, gcBanner.iBannerImViewNum);
		// Clearing nend's count makes nend the next pick. At that pick, the Adfurikun fallback
		// shown for the i-mobile banner that was not ready must be hidden.
		gcBanner.iBannerNendViewNum = 0;

		EngineHost.Run(30f);

		Assert.Equal(1, gcBanner.iBannerNendViewNum);
		Assert.True(strOutput.LastIndexOf("Adfurikun hideBannerAd 0") > strOutput.LastIndexOf("Adfurikun showBannerAd 0"));
	}

	[Fact]
	public void AnImobilePickAfterReadyAndShowMakesItsControlVisible()
	{
		AdsManager gcAds = StartAds(WriteRates("1", "30,0,1,0,0,0,0,Banner,2"));
		AdsBannerManager gcBanner = gcAds.C_AdBanner[1].gcAdBanner;
		// Two seconds let i-mobile get ready and make its first show, before slot 2 is shown by
		// number.
		EngineHost.Run(2f);
		Assert.True(gcBanner.bImPrepara && gcBanner.bImFirstShow);

		gcAds.ctrlBannerView(2, true);

		Assert.Equal("i-mobile", gcBanner.strNowBanner);
		Assert.EndsWith("i-mobile setVisibility id " + gcBanner.iImBannerCtrlId + " True" + Environment.NewLine, strOutput);
	}

	[Fact]
	public void OutsideJapaneseBanner1ShowsAdfurikunOnly()
	{
		// With a non-Japanese LANG, banner 1 stays on Adfurikun: in two minutes there is no nend
		// show and no i-mobile visibility set to True.
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");

		StartAds(null);
		EngineHost.Run(120f);

		Assert.Contains("Adfurikun showBannerAd 0", strOutput);
		Assert.DoesNotContain("nend banner Show", strOutput);
		Assert.DoesNotContain("True", strOutput);
	}
}

public class IconTests : EngineTest
{
	[Fact]
	public void IconsRotateBetweenImobileAndNendByRate()
	{
		AdsManager gcAds = StartAds(null);
		AdsIconManager gcIcon = gcAds.C_AdIcon[0].gcAdIcon;

		gcAds.testIconShow(new string[] { "1" });
		// The icon rates are 2 and 1 with a 30-second refresh, so the show plus two refreshes give
		// two i-mobile views and one nend view.
		EngineHost.Run(2 * 30f);

		Assert.Equal(2, gcIcon.iIconImViewNum);
		Assert.Equal(1, gcIcon.iIconNendViewNum);
	}

	[Fact]
	public void AShowWhileShowingKeepsOneRefreshTimer()
	{
		AdsManager gcAds = StartAds(null);
		AdsIconManager gcIcon = gcAds.C_AdIcon[0].gcAdIcon;

		gcAds.testIconShow(new string[] { "1" });
		gcAds.testIconShow(new string[] { "1" });
		EngineHost.Run(30f);

		// Two shows plus one refresh give 3 views; a second timer would add another.
		Assert.Equal(3, gcIcon.iIconImViewNum + gcIcon.iIconNendViewNum);
	}

	[Fact]
	public void AnImobileReadyBeforeAnyIconViewGoesOnToTheIconsImobileSetUp()
	{
		AdsManager gcAds = StartAds(null);

		// A nonzero control id shows that i-mobile's ready event reached the icon's i-mobile
		// set-up, with one icon object made and no exception printed.
		Assert.NotEqual(0, gcAds.C_AdIcon[0].gcAdIcon.iImIconCtrlId);
		Assert.Equal(1, gcAds.iGenIconObjNum);
		Assert.DoesNotContain("Exception", strOutput);
	}
}
