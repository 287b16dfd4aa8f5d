// The host's part: builds the scene that Unity would load. Objects that need settings are made
// inactive, set as the scene file would set them, then activated, which sends Awake as a scene load
// does. Prefabs stay inactive; the ads are cloned from them. The ids are samples, not real accounts.
using UnityEngine;

public static class ExampleScene
{
	// strRatesUrl: a file:// or http:// folder holding AndroidVer.txt and Android.csv, or null.
	public static AdsManager Build(string strRatesUrl)
	{
		// The tag lets the tests find this object, and the PPMng added to it, with
		// FindGameObjectWithTag("AppMng").
		GameObject goApp = new GameObject("AppMng");
		goApp.tag = "AppMng";
		goApp.AddComponent<AppMng>();
		goApp.AddComponent<PPMng>();
		// The walls sit at y 560 and -480, and GamePropertyMng's character placement takes its y
		// range from these two objects.
		new GameObject("WallTop").transform.localPosition = new Vector3(0f, 560f, 0f);
		new GameObject("WallDown").transform.localPosition = new Vector3(0f, -480f, 0f);
		new GameObject("GamePropertyMng").AddComponent<GamePropertyMng>();

		// One Adfurikun object serves both goAdfuriJp and goAdfuriExt below.
		GameObject goAdfuri = Prefab("AdfurikunUtility");
		goAdfuri.AddComponent<AdfurikunUtility>();

		AdsBannerManager gcBanner1 = Prefab("AdsBannerManager1").AddComponent<AdsBannerManager>();
		// Banner 1 sits at the top with rates 3, 2 and 1 for Adfurikun, i-mobile and nend, which
		// makes a cycle of six views. Banner 2 sits at the bottom and has no Adfurikun share.
		SetBanner(gcBanner1, 3, 2, 1, "300001", 70001, AdDataType.enumAdHPosProperty.TOP);
		AdsBannerManager gcBanner2 = Prefab("AdsBannerManager2").AddComponent<AdsBannerManager>();
		SetBanner(gcBanner2, 0, 2, 1, "300002", 70002, AdDataType.enumAdHPosProperty.BOTTOM);
		gcBanner2.iBannerMarginBottomCommon = 10;

		AdsIconManager gcIcon = Prefab("AdsIconManager").AddComponent<AdsIconManager>();
		gcIcon.iImIconNo = 1;
		gcIcon.fIconRefreshRate = 30f;
		gcIcon.iIconImRate = 2;
		gcIcon.iIconNendRate = 1;
		gcIcon.strIconImSpotIdAndroid = "300003";
		gcIcon.iIconNumCommon = 4;
		gcIcon.IconHPosCommon = AdDataType.enumAdHPosProperty.BOTTOM;
		gcIcon.IconWPosCommon = AdDataType.enumAdWPosProperty.CENTER;
		gcIcon.goNendIcon = Prefab("NendAdIcon");
		gcIcon.goNendIcon.AddComponent<NendAdIcon>();
		gcIcon.strNendApiKeyAndroid = "nend-icon-key";
		gcIcon.iNendSpotIdAndroid = 70003;

		// Each unit interstitial network has rate 1, with a 1-second interval. The weighted
		// schedule uses nend first and Aid second, with intervals of 1 and 2 seconds.
		AdsIntersManager gcInters = Prefab("AdsIntersManager").AddComponent<AdsIntersManager>();
		gcInters.goNendInters = Prefab("NendAdInterstitial");
		gcInters.goNendInters.AddComponent<NendAdInterstitial>();
		gcInters.strIntersNendApiKeyAndroid = "nend-inters-key";
		gcInters.strIntersNendSpotIdAndroid = "70004";
		gcInters.strIntersImSpotIdAndroid = "300004";
		gcInters.goAid = Prefab("AidManager");
		gcInters.goAid.AddComponent<AidManager>();
		gcInters.strAidIdAndroid = "aid-sample";
		gcInters.iUnitIntersImRate = 1;
		gcInters.iUnitIntersNendRate = 1;
		gcInters.iUnitIntersAidRate = 1;
		gcInters.fUnitInterVal = 1f;
		gcInters.iWViewRate = 3;
		gcInters.WIntersAdNetworkAndroid1 = AdDataType.enumWIntersAndroid.Nend;
		gcInters.WIntersAdNetworkAndroid2 = AdDataType.enumWIntersAndroid.Aid;
		gcInters.fWInterVal1 = 1f;
		gcInters.fWInterVal2 = 2f;

		AdsWallManager gcWall = Prefab("AdsWallManager").AddComponent<AdsWallManager>();
		gcWall.strAppliPromotionAppKeyAndroid = "appli-promotion-key";
		gcWall.strWallImSpotIdAndroid = "300005";
		gcWall.strTargetAdNetworkAndroid1 = "imobile";
		gcWall.strTargetAdNetworkAndroid2 = "AppliPromotion";

		GameObject goAds = new GameObject("AdsManager");
		goAds.tag = "AdsManager";
		goAds.SetActive(false);
		AdsManager gcAds = goAds.AddComponent<AdsManager>();
		gcAds.bUseAirTrack = true;
		gcAds.goAdfuriJp = goAdfuri;
		gcAds.goAdfuriExt = goAdfuri;
		// Entry 0 is slot 1 and entry 1 is slot 2. gcAdBanner is left unset here, and the tests
		// read it only after start.
		gcAds.C_AdBanner = new AdDataType.AdBannerProperty[] {
			new AdDataType.AdBannerProperty { goAdBanner = gcBanner1.gameObject },
			new AdDataType.AdBannerProperty { goAdBanner = gcBanner2.gameObject },
		};
		gcAds.C_AdIcon = new AdDataType.AdIconProperty[] {
			new AdDataType.AdIconProperty { goAdIcon = gcIcon.gameObject },
		};
		gcAds.strImPublisherId = "10001";
		gcAds.strImMediaIdAndroid = "20001";
		gcAds.goAdInters = gcInters.gameObject;
		gcAds.goAdWall = gcWall.gameObject;
		if (strRatesUrl != null)
		{
			gcAds.bUseWWW = true;
			gcAds.strGetURLCommon = strRatesUrl.EndsWith("/") ? strRatesUrl : strRatesUrl + "/";
		}
		// These overlay flags turn on the device information and the ad error text that
		// AdsLookTests checks.
		AdsLook gcLook = goAds.AddComponent<AdsLook>();
		gcLook.m_IsDeviceInfo = true;
		gcLook.m_IsAdIcon = true;
		goAds.SetActive(true);
		return gcAds;
	}

	static GameObject Prefab(string strName)
	{
		GameObject go = new GameObject(strName);
		// The object is inactive before any component is added, so none of those components gets
		// Awake here. The tests find the copies AdsManager makes by their "(Clone)" names.
		go.SetActive(false);
		return go;
	}

	static void SetBanner(AdsBannerManager gcBanner, int iAdfuriRate, int iImRate, int iNendRate, string strImSpotId, int iNendSpotId, AdDataType.enumAdHPosProperty hPos)
	{
		gcBanner.fBannerRefreshRate = 30f;
		gcBanner.iBannerAdfuriRate = iAdfuriRate;
		gcBanner.iBannerImRate = iImRate;
		gcBanner.iBannerNendRate = iNendRate;
		gcBanner.strBannerImSpotIdAndroid = strImSpotId;
		gcBanner.BannerHPosCommon = hPos;
		// Each banner gets its own nend object, named after its spot id so the two names differ.
		gcBanner.goNendBanner = Prefab("NendAdBanner" + iNendSpotId);
		gcBanner.goNendBanner.AddComponent<NendAdBanner>();
		gcBanner.strNendApiKeyAndroid = "nend-banner-key";
		gcBanner.iNendSpotIdAndroid = iNendSpotId;
	}
}
