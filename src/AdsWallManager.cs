/*
 * Shows offer-wall ads for named networks. AdsManager instantiates it and calls AwakeWall from
 * AdAwake. AwakeWall keeps the object across scenes, finds AdsManager by tag, copies the Android
 * spot ID and target names into the Common fields, and registers the Im full-screen spot when all
 * three IDs are non-empty. setWallAdShow sends a network name to its show method, and
 * setShowWallTarget1 and 2 pass the common targets to it.
 */
using UnityEngine;


public class AdsWallManager : MonoBehaviour
{
	AdsManager gcAdsMng;
	
	GameObject goTmp;
	
	//アプリフライヤー
	public string strAppliPromotionAppKeyAndroid;
	public string strAppliPromotionAppKeyIos;
	
	//動的リンク：キー番号1なら押したら1の広告
	public AdDataType.enumWallAndroid[] E_ArrWallAndroid = new AdDataType.enumWallAndroid[0];
	public string strTargetAdNetworkAndroid1;
	public string strTargetAdNetworkAndroid2;
	
	//iOSのアドネットワークを使うのかどうかを選択
	public AdDataType.enumWallIos[] E_ArrWallIos =  new AdDataType.enumWallIos[0];
	public string strTargetAdNetworkIos1;
	public string strTargetAdNetworkIos2;
	
	//CSV上を加味しない場合
	public string strTargetAdNetworkCommon1;
	public string strTargetAdNetworkCommon2;

	//イムモバ
	public string strWallImSpotIdAndroid;
	public string strWallImSpotIdIos;
	public string strWallImSpotIdCommon;


	//--------------------------------------------------
	// メンバ関数：Unity基本関数
	//--------------------------------------------------
	//継続して残りたいので設定
	public void AwakeWall()
	{
		DontDestroyOnLoad(this.gameObject);
		// Needs a scene object tagged "AdsManager" that carries the component.
		gcAdsMng = GameObject.FindGameObjectWithTag("AdsManager").gameObject.GetComponent<AdsManager>();
		
		strWallImSpotIdCommon = strWallImSpotIdAndroid;
		// AwakeWall runs after GetFileAds, so targets written from CSV Wall rows carry through to
		// here.
		strTargetAdNetworkCommon1 = strTargetAdNetworkAndroid1;
		strTargetAdNetworkCommon2 = strTargetAdNetworkAndroid2;
		
		//作り自体は必ずしておく
		if(0 < gcAdsMng.strImPublisherId.Length && 0 < gcAdsMng.strImMediaIdCommon.Length && 0 < strWallImSpotIdCommon.Length)
		{
			//Imobileの初期化
			IMobileSdkAdsUnityPlugin.registerFullScreen(gcAdsMng.strImPublisherId, gcAdsMng.strImMediaIdCommon, strWallImSpotIdCommon);
			IMobileSdkAdsUnityPlugin.start(strWallImSpotIdCommon);
		}
	
		goTmp = null;
	}


	//--------------------------------------------------
	// メンバ関数：内部ロジック
	//--------------------------------------------------
	//アプリフライヤー
	public void setShowAppliPromotionWall()
	{
		APUnityPluginSetting param = new APUnityPluginSetting();
		param.setParam(APUnityPluginSetting.iOSAppkey, strAppliPromotionAppKeyIos);
		param.setParam(APUnityPluginSetting.onStatusArea, true);
		param.setParam(APUnityPluginSetting.orientation, "UIInterfaceOrientationPortrait");
		param.setParam(APUnityPluginSetting.isClose, true);
		param.setParam(APUnityPluginSetting.AndroidAppKey, strAppliPromotionAppKeyAndroid);
		
		APUnityPlugin.ShowAppliPromotionWall(param);
	}

	//iMobileSDK
	public void setShowImWall()
	{
		IMobileSdkAdsUnityPlugin.show(strWallImSpotIdCommon);
	}

	//Adcrops
	public void setShowAdcropsWall()
	{
	}
	
	//リンクに設定したウォール広告1番を表示する
	public void setShowWallTarget1()
	{
		setWallAdShow(strTargetAdNetworkCommon1);
	}
	
	//リンクに設定したウォール広告2番を表示する
	public void setShowWallTarget2()
	{
		setWallAdShow(strTargetAdNetworkCommon2);
	}

	//ウォール広告表示
	public void setWallAdShow(string strAdNetwork)
	{
		// Names outside these three cases, null included, show nothing.
		switch(strAdNetwork)
		{
			case "AppliPromotion":
				setShowAppliPromotionWall();
				break;
				
			case "imobile":
				setShowImWall();
				break;
				
			case "Adcrops":
				setShowAdcropsWall();
				break;
		}
	}
}
