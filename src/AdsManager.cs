/*
 * Sets up one ad controller that lasts for the whole app run. The first instance becomes the
 * static singleton, reads screen density through Android calls, instantiates the configured
 * banner, icon, interstitial, wall and helper prefabs, and keeps references to their manager
 * components. When bUseWWW is set, GetFileAds fetches a versioned rate CSV, caches it and writes
 * its values into those managers before AdAwake runs; otherwise AdAwake runs at once. AdAwake
 * initialises the managers, sets bAdAwake and replays show or hide requests that arrived earlier.
 * Until then interstitial requests and ctrlWallAdView calls are dropped, while banner and icon
 * requests are stored.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Security.Cryptography;

public class AdsManager : MonoBehaviour
{
	//UnityPlayerActivity自動生成変数郡
	public float fRatioCalc = 1.0f;
	/// <summary>
	/// Filled by SetIOSDeviceType from the screen's pixel size, together with iWDensity, iHDensity
	/// and fIosLogicRatio.
	/// </summary>
	public IOS_DEVICE_TYPE iosDeviceType;
	public float fIosLogicRatio;//IOSのデバイス別ロジック作成用倍率
	/// <summary>
	/// Screen width and height in dp, rounded to whole numbers by getDensitySizePub;
	/// SetIOSDeviceType overwrites them with fixed logical sizes.
	/// </summary>
	public int iWDensity;//ロジック用density
	public int iHDensity;
	/// <summary>
	/// Both hold the display density itself, because getDIP returns the density whatever size it is
	/// given.
	/// </summary>
	public float fWDIP;
	public float fHDIP;
	/// <summary>
	/// Extra top offset derived from fRatioCalc; it stays 0 unless the width exceeds 320 dp.
	/// </summary>
	public int iAddMarginTop;//バナー表示位置
	/// <summary>
	/// False until AdAwake has set up the managers; while it is false, ctrlBannerView and
	/// ctrlIconView store requests instead of acting on them.
	/// </summary>
	public bool bAdAwake;//Ad表示をスタンバイ状態の確認＋初期化操作防止
	/// <summary>
	/// Last visibility requested per banner and per icon before AdAwake, indexed by target number
	/// minus one.
	/// </summary>
	public bool[] bAwakeLastBannerView = new bool[0];
	public bool[] bAwakeLastIconView = new bool[0];
	
	//csv取得用パラメータ
	public bool bUseWWW;
	/// <summary>
	/// When bUseWWW is true, the version file and the CSV are fetched from this URL plus the Common
	/// file names, which Awake copies from the Android ones.
	/// </summary>
	public string strGetURLCommon;
	public string strGetFileVerCommon;
	public string strGetFileCommon;
	public string strGetFileVerAndroid = "AndroidVer.txt";
	public string strGetFileVerIos = "iOSVer.txt";
	public string strGetFileAndroid = "Android.csv";
	public string strGetFileIos = "iOS.csv";
	/// <summary>
	/// Parsed rate table: row 0 is a header, and columns 7 and 8 give the ad kind and its 1-based
	/// number.
	/// </summary>
	public string[,] strArrCsvText;

	//アドフリ
	public bool bUseAirTrack;
	public GameObject goAdfuriJp;//日本語版
	public GameObject goAdfuriExt;//英語版

	//バナー汎化
	public AdDataType.AdBannerProperty[] C_AdBanner = new AdDataType.AdBannerProperty[0];

	//アイコン汎化
	public AdDataType.AdIconProperty[] C_AdIcon = new AdDataType.AdIconProperty[0];
	
	//イムモバ
	public string strImPublisherId;
	public string strImMediaIdAndroid;
	public string strImMediaIdIos;
	public string strImMediaIdCommon;
	public string strImIconTest = string.Empty;
	/// <summary>
	/// Scratch reference for each Instantiate in Awake; it is cleared at the end of Awake.
	/// </summary>
	public GameObject goTmp;//バナーの数分回すための一時格納用
	/// <summary>
	/// Cursors for setImBannerParam and setImIconParam: how many banners and icons have had their
	/// Im setup run so far.
	/// </summary>
	public int iGenBannerObjNum;
	public int iGenIconObjNum;

	//インタースティシャル
	public GameObject goAdInters;//UNITY用ゲームオブジェクト
	public AdsIntersManager gcAdInters;//インタースティシャル管理用スクリプト参照

	//ウォール
	public GameObject goAdWall;
	public AdsWallManager gcAdWall;

	public GameObject goFello;//プッシュ表示

	Rect recOnGui;

	public string strImErrorNo;
	public string strImErrorObject;
	public TextAsset taCommonCsvFile;
	public string[,] strCommonLoadText;

	
	//--------------------------------------------------
	// メンバ関数：Unity基本関数
	//--------------------------------------------------
	//アプリ起動時処理
	private void Awake()
	{
		// Sized to the configured counts so that ctrlBannerView and ctrlIconView can record
		// requests made before AdAwake.
		bAwakeLastBannerView = new bool[C_AdBanner.Length];
		bAwakeLastIconView = new bool[C_AdIcon.Length];
		// A second AdsManager, for example from reloading a scene that contains one, destroys its
		// own GameObject, so only the first instance runs the setup below.
		if(_oInstAdsManager != null)
		{ 
			Destroy(this.gameObject);
		}
		else
		{
			_oInstAdsManager = this;
			DontDestroyOnLoad(this.gameObject);
			
			//FelloPushをプロジェクト上にいるから生成しておくだけ
			if(goFello != null)
			{
				goTmp = Instantiate(goFello) as GameObject;
				goTmp.name = "FelloPush";
			}
	
			// These go through Android JNI objects, so this setup needs the Android player.
			iWDensity = getDensitySizePub(Screen.width);
			iHDensity = getDensitySizePub(Screen.height);
			fWDIP = getDIP(Screen.width);
			fHDIP = getDIP(Screen.height);
			
			// Example: a 1080 px wide screen at density 3 gives 360 dp, fRatioCalc 1.125 and
			// iAddMarginTop (int)(56.25 − 50) / 2 = 6 / 2 = 3.
			if(iWDensity > 320)
			{
				fRatioCalc = iWDensity / 320f;
				iAddMarginTop = (int)(50 * fRatioCalc - 50) / 2;
			}

			// The Common fields are the ones that GetFileAds and the wall manager read.
			strImMediaIdCommon = strImMediaIdAndroid;
			strGetFileVerCommon = strGetFileVerAndroid;
			strGetFileCommon = strGetFileAndroid;
			// Picks the Japanese or the other Adfuri prefab by system language, and gives the
			// clone a fixed name.
			if(Application.systemLanguage == SystemLanguage.Japanese)
			{
				goTmp = Instantiate(goAdfuriJp) as GameObject;
			}
			else
			{
				goTmp = Instantiate(goAdfuriExt) as GameObject;
			}
			if(goTmp != null)	goTmp.name = "AdfurikunUtility";
			
			//バナーの数だけ生成
			for(int iCntBanner = 0; iCntBanner < C_AdBanner.Length; iCntBanner++)
			{
				// Entries without a prefab keep a null gcAdBanner, which AdAwake skips; the
				// component reference is written back into the array entry.
				if(C_AdBanner[iCntBanner].goAdBanner != null)
				{	
					goTmp = Instantiate(C_AdBanner[iCntBanner].goAdBanner) as GameObject;
					C_AdBanner[iCntBanner].gcAdBanner = goTmp.GetComponent<AdsBannerManager>();
				}
			}
	
			//アイコンの数分だけ生成
			for(int iCntIcon = 0; iCntIcon < C_AdIcon.Length; iCntIcon++)
			{
				if(C_AdIcon[iCntIcon].goAdIcon != null)
				{	
					goTmp = Instantiate(C_AdIcon[iCntIcon].goAdIcon) as GameObject;
					C_AdIcon[iCntIcon].gcAdIcon = goTmp.GetComponent<AdsIconManager>();
				}
			}
			
			//UnityのObjectにAdsIntersManagerが入っているか
			if(goAdInters != null)
			{
				goTmp = Instantiate(goAdInters) as GameObject;//Instantiateで生成したゲームオブジェクトを一時格納用のgoに突っ込む
				gcAdInters = goTmp.GetComponent<AdsIntersManager>();//goからデータをゲットしてそれを格納用の所に突っ込む
			}
			
			//UnityのObjectにAdsWallManagerが入っているか
			if(goAdWall != null)
			{
				goTmp = Instantiate(goAdWall) as GameObject;
				gcAdWall = goTmp.GetComponent<AdsWallManager>();
			}

			// AdAwake runs either directly here or from GetFileAds, after the rates are applied or
			// after a fetch fails.
			if(bUseWWW)
			{
				//アドレートファイルをゲットして書き込み＋各インスタンスに反映する
				StartCoroutine("GetFileAds");
			}
			else
			{
				//各クラスのAwake相当発動
				AdAwake();
			}
		}
		goTmp = null;
	}
	
	//初回のみUpdate直前に呼ばれる
	private void Start()
	{
		//AirTrack起動（データ計測）
		if(bUseAirTrack == true){
			AirTrackPlugin.start();
		}
	}


	/// <summary>
	/// Compares the server version number with the one saved under "AdRateVer". When the server is
	/// not newer it reads the cached CSV; otherwise, or when the cache can't be read, it downloads
	/// and caches the CSV. It then writes the rows into the managers and calls AdAwake. Example:
	/// saved 3 and server 3 uses the cache; server 4 downloads and saves 4. A failed version fetch
	/// or a failed download calls AdAwake with the inspector values.
	/// </summary>
	IEnumerator GetFileAds()
	{
		int iFileVer = PlayerPrefs.GetInt("AdRateVer", 0);
		WWW wwwVer = new WWW(strGetURLCommon + strGetFileVerCommon);
	    while (!wwwVer.isDone)
		{
			yield return null;
		}
		// A version text that is not an integer counts as a failed fetch.
		int iNewFileVer;
		if (!string.IsNullOrEmpty(wwwVer.error) || !int.TryParse(wwwVer.text, out iNewFileVer)) 
		{
			AdAwake();
			yield break;
		}
		
		//取得できたVerと比較して新しいのがあったら取得しに行く＋取得出来なかったら最新のCacheを取得
		bool bLoadSucces = false;
	    if( iNewFileVer <= iFileVer)//更新なかった場合
	    {
	    	// This path matches the one written below only when the CSV URL ends in
	    	// strGetFileCommon, because the saved name is taken from the URL.
	    	WWW www = new WWW("file://" + Application.temporaryCachePath + "/" + strGetFileCommon);
					
	    	while(!www.isDone)
			{
				yield return null;
			}
    		if (string.IsNullOrEmpty(www.error)) 
			{
				bLoadSucces = true;
				strArrCsvText = LibCsvParser.CSVLoad(www.text);
	    	}
	    }
 
		//データ取れなかったか:日時の問題：もしくはVer番号更新時
		if(!bLoadSucces)
		{
	    	WWW www = new WWW(strGetURLCommon + strGetFileCommon);
			while (!www.isDone)
			{
				yield return null;
			}
			if (!string.IsNullOrEmpty(www.error)) 
			{
				AdAwake();
				yield break;
			}
					
			//ローカルに保存。
			File.WriteAllBytes(Application.temporaryCachePath + "/" + Path.GetFileName(www.url), www.bytes);
			strArrCsvText = LibCsvParser.CSVLoad(www.text);
			// The version is stored only after a successful download, so a failed download keeps
			// the old number and the next launch tries again.
			PlayerPrefs.SetInt("AdRateVer", iNewFileVer);
			PlayerPrefs.Save();
		}

		//CSV上のデータを数えて代入
		if(strArrCsvText.GetLength(1) == 9)
		{
			for(int i = 1; i < strArrCsvText.GetLength(0); i++)
			{
				int iAdNo = int.Parse(strArrCsvText[i, 8]) - 1;
				switch(strArrCsvText[i, 7])
				{
					//Banner
					case "Banner":
						C_AdBanner[iAdNo].gcAdBanner.fBannerRefreshRate = float.Parse(strArrCsvText[i, 0]);
						// Only the first banner takes the rate in column 1.
						if(iAdNo == 0)
						{
							C_AdBanner[iAdNo].gcAdBanner.iBannerAdfuriRate = int.Parse(strArrCsvText[i, 1]);
						}
						C_AdBanner[iAdNo].gcAdBanner.iBannerImRate = int.Parse(strArrCsvText[i, 2]);
						C_AdBanner[iAdNo].gcAdBanner.iBannerNendRate = int.Parse(strArrCsvText[i, 3]);

						break;
					//Icon
					case "Icon":
						C_AdIcon[iAdNo].gcAdIcon.fIconRefreshRate = float.Parse(strArrCsvText[i, 0]);
						C_AdIcon[iAdNo].gcAdIcon.iIconImRate = int.Parse(strArrCsvText[i, 2]);
						C_AdIcon[iAdNo].gcAdIcon.iIconNendRate = int.Parse(strArrCsvText[i, 3]);
						break;
					//Inters
					case "IntersUnit":
						gcAdInters.iUnitIntersImRate = int.Parse(strArrCsvText[i, 2]);
						gcAdInters.iUnitIntersNendRate = int.Parse(strArrCsvText[i, 3]);
						gcAdInters.iUnitIntersAidRate = int.Parse(strArrCsvText[i, 4]);
						gcAdInters.fUnitInterVal = float.Parse(strArrCsvText[i, 5]);
						break;
					//IntersW
					case "IntersW":
						// Columns 1 to 4 mark networks: "1" puts that column's network into slot 1
						// and "2" into slot 2, and column 1 maps to none. A later column
						// overwrites an earlier one with the same mark. Example: column 2 "1" and
						// column 4 "2" give imobile, then Aid.
						for(int j = 1; j <= 4; j++)	//1はCSV場で入る可能性あり
						{
							if(strArrCsvText[i, j] == "1")
							{
								switch(j)
								{
									case 1:	break;
									case 2:	gcAdInters.WIntersAdNetworkAndroid1 = AdDataType.enumWIntersAndroid.imobile;	break;
									case 3:	gcAdInters.WIntersAdNetworkAndroid1 = AdDataType.enumWIntersAndroid.Nend;	break;
									case 4:	gcAdInters.WIntersAdNetworkAndroid1 = AdDataType.enumWIntersAndroid.Aid;	break;
								}
							}
							else if(strArrCsvText[i, j] == "2")
							{
								switch(j)
								{
									case 1:	break;
									case 2:	gcAdInters.WIntersAdNetworkAndroid2 = AdDataType.enumWIntersAndroid.imobile;	break;
									case 3:	gcAdInters.WIntersAdNetworkAndroid2 = AdDataType.enumWIntersAndroid.Nend;	break;
									case 4:	gcAdInters.WIntersAdNetworkAndroid2 = AdDataType.enumWIntersAndroid.Aid;	break;
								}
							}
						}
						gcAdInters.fWInterVal1 = float.Parse(strArrCsvText[i, 5]);
						gcAdInters.fWInterVal2 = float.Parse(strArrCsvText[i, 6]);
						gcAdInters.iWViewRate = int.Parse(strArrCsvText[i, 0]);
						break;
					//Wall
					case "Wall":
						// Wall rows read the number without subtracting 1, and only 1 and 2 set a
						// target name from column 0. AwakeWall copies these into its common
						// targets later, in AdAwake.
						iAdNo = int.Parse(strArrCsvText[i, 8]);
						if(iAdNo == 1)
						{
							gcAdWall.strTargetAdNetworkAndroid1 = strArrCsvText[i, 0];
						}
						else if(iAdNo == 2)
						{
							gcAdWall.strTargetAdNetworkAndroid2 = strArrCsvText[i, 0];
						}
						break;
				}
			}
		}
		//各クラスのAwake相当発動
		AdAwake();
	}
	/// <summary>
	/// Initialises each instantiated banner and icon manager, then the interstitial and wall
	/// managers, and runs one step of the Im setup; only after that does it set bAdAwake and replay
	/// stored views.
	/// </summary>
	public void AdAwake()
	{
		//バナーをインターバルとか管理する
		for(int iCntBanner = 0; iCntBanner < C_AdBanner.Length; iCntBanner++)
		{
			//バナーが入っているか
			if(C_AdBanner[iCntBanner].gcAdBanner != null)
			{
				C_AdBanner[iCntBanner].gcAdBanner.AwakeBanner();
			}
		}
	
		//アイコンをインターバルとか管理する
		for(int iCntIcon = 0; iCntIcon < C_AdIcon.Length; iCntIcon++)
		{
			//アイコンが入っているか
			if(C_AdIcon[iCntIcon].gcAdIcon != null)
			{
				C_AdIcon[iCntIcon].gcAdIcon.AwakeIcon();
			}
		}
		gcAdInters.AwakeInters();
		gcAdWall.AwakeWall();
		setImBannerParam();
		bAdAwake = true;
		//Awake前に呼ばれていた物
		for(int i = 0; i < bAwakeLastBannerView.Length; i++)
		{
			// Replays with 1-based targets, hide requests included; an entry that was never
			// requested is false, so its manager gets Hide.
			ctrlBannerView(i + 1, bAwakeLastBannerView[i]);
		}
		for(int i = 0; i < bAwakeLastIconView.Length; i++)
		{
			ctrlIconView(i + 1, bAwakeLastIconView[i]);
		}
		//1のバナー表示
		ctrlBannerView(1, true);
	}

	//バナーのイムモバの値をセットし直す場合
	public void setImBannerParam()
	{
		//バナーのimmob管理情報をセット
		if(iGenBannerObjNum < C_AdBanner.Length)
		{
			// Each call handles the next banner only; once all banners are done, calls move on to
			// setImIconParam, which steps through icons the same way. With two banners and one
			// icon, successive calls handle banner 0, banner 1, icon 0, then nothing.
			C_AdBanner[iGenBannerObjNum].gcAdBanner.AwakeImBanner();
			iGenBannerObjNum++;
		}
		else
		{
			setImIconParam();
		}
	}
	
	//アイコンのイムモバの値をセットし直す場合
	public void setImIconParam()
	{
		//アイコンのimmob管理情報をセット
		if(iGenIconObjNum < C_AdIcon.Length)
		{
			C_AdIcon[iGenIconObjNum].gcAdIcon.AwakeImIcon();
			iGenIconObjNum++;
		}
	}

	//バナーの表示を全部トグルを操作
	public void ctrlBannerView(int iTarget, bool bView)
	{
		// iTarget is 1-based. Before AdAwake only the latest request per banner is kept; after it,
		// the manager shows or hides at once.
		if(bAdAwake)
		{
			if(bView == false)
			{
				C_AdBanner[iTarget - 1].gcAdBanner.Hide();
			}
			else
			{
				C_AdBanner[iTarget - 1].gcAdBanner.Show();
			}
		}
		else
		{
			bAwakeLastBannerView[iTarget - 1] = bView;
		}
	}
	
	//アイコンの表示を全部トグルを操作
	public void ctrlIconView(int iTarget, bool bView)
	{
		// Same rule as ctrlBannerView, applied to icons.
		if(bAdAwake)
		{
			if(bView == false)
			{
				C_AdIcon[iTarget - 1].gcAdIcon.Hide();
			}
			else
			{
				C_AdIcon[iTarget - 1].gcAdIcon.Show();
			}
		}
		else
		{
			bAwakeLastIconView[iTarget - 1] = bView;
		}
	}
	
	
	//--------------------------------------------------
	// メンバ関数：Instインタースティシャルマネージャー関係
	//--------------------------------------------------
	//インタースティシャル広告表示
	public void ctrlIntersView(string strAdNetwork)
	{
		// Requests made before AdAwake are dropped rather than stored, and an unknown network name
		// does nothing.
		if(bAdAwake)
		{
			switch(strAdNetwork)
			{
				case "Adfurikun":
					gcAdInters.setShowAdfuriInters(0f);
					break;
	
				case "imobile":
					gcAdInters.setShowImInters(0f);
					break;
					
				case "nend":
					gcAdInters.setShowNendInters(0f);
					break;
				
				case "Aid":
					gcAdInters.setShowAidInters(0f);
					break;
				
				case "Adcrops":
					gcAdInters.setShowIntersAdcrops();
					break;
			}
		}
	}
	
	//インタースティシャルの重複しない表示
	public void ctrlIntersDispersionView()
	{
		if(bAdAwake)
		{
			gcAdInters.setShowIntersDispersion();
		}
	}
	
	//インタースティシャルの重複ありのパターン
	public void ctrlIntersWTimeLag()
	{
		if(bAdAwake)
		{
			gcAdInters.setShowIntersWTimeLag();
		}
	}
	
	
	//--------------------------------------------------
	// メンバ関数：Instウォールマネージャー参照
	//--------------------------------------------------
	//ウォール広告表示
	public void ctrlWallAdView(string strAdNetwork)
	{
		if(bAdAwake)
		{
			gcAdWall.setWallAdShow(strAdNetwork);
		}
	}
	
	//リンクに設定したウォール広告1番を表示する
	public void ctrlShowWallTarget1()
	{
		// Unlike ctrlWallAdView this does not wait for bAdAwake; the wall manager shows its common
		// target 1, and a name outside its switch shows nothing.
		gcAdWall.setShowWallTarget1();
	}
	
	//リンクに設定したウォール広告2番を表示する
	public void ctrlShowWallTarget2()
	{
		gcAdWall.setShowWallTarget2();
	}

	//Android側からデンシティを取得
	private static int getDensitySizePub(int size)
	{
		// Reads the density of the current activity's default display, then divides and adds 0.5
		// before truncating, which rounds to the nearest dp: 720 px at density 2.0 gives 360.
		AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics");
	    
	    AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	    AndroidJavaObject windowManager = activity.Call<AndroidJavaObject>("getWindowManager");
	    AndroidJavaObject display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
	    display.Call("getMetrics", new object[] { displayMetrics });	
	    float density = displayMetrics.Get<float>("density");

		return (int)(size / density + 0.5f);
	}
	
	/// <summary>
	/// Reads the same density as getDensitySizePub and returns it unchanged; size has no effect on
	/// the result.
	/// </summary>
	private static float getDIP(int size)
	{
		AndroidJavaObject displayMetrics = new AndroidJavaObject("android.util.DisplayMetrics");
	    
	    AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
	    AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
	    AndroidJavaObject windowManager = activity.Call<AndroidJavaObject>("getWindowManager");
	    AndroidJavaObject display = windowManager.Call<AndroidJavaObject>("getDefaultDisplay");
	    display.Call("getMetrics", new object[] { displayMetrics });	
	    float density = displayMetrics.Get<float>("density");

		return density;
	}

	/// <summary>
	/// Swaps the sides so the smaller one lands in screenHeight, so portrait and landscape hit the
	/// same case. Example: 1136×640 becomes 640, 1136 and selects iPhone5 with 320×568 and ratio 2.
	/// The iPhone6p case accepts two pixel sizes, and any unmatched size gets the iPhone5 values.
	/// </summary>
	private void SetIOSDeviceType()
	{
		this.iosDeviceType = IOS_DEVICE_TYPE.Other;
		int screenHeight = Screen.width;
		int screenWidth = Screen.height;
		if(screenHeight > screenWidth)
		{
			int temp = screenHeight;
			screenHeight = screenWidth;
			screenWidth = temp;
		}
	
		//iPhone3GS : 320,480 : logic 320,480
		//iPhone4/4S : 640,960 : logic 320,480
		//iPhone5/5C/5S : 640,1136 : logic 320,568
		//iPhone6 : 750,1334 : logic 375,667
		//iPhone6+ : 1080,1920 : logic 414,736

		//恐らく3GS
		if(screenHeight == 320 && screenWidth == 480)
		{
			this.iosDeviceType = IOS_DEVICE_TYPE.iPhone3;
			//ロジック作成用に倍率等を反映させる。
			iWDensity = 320;
			iHDensity = 480;
			fIosLogicRatio = 2f;
		}
		else if(screenHeight == 640 && screenWidth == 960)
		{
			this.iosDeviceType = IOS_DEVICE_TYPE.iPhone4;
			//ロジック作成用に倍率等を反映させる。
			iWDensity = 320;
			iHDensity = 480;
			fIosLogicRatio = 2f;
		}
		else if(screenHeight == 640 && screenWidth == 1136)
		{
			this.iosDeviceType = IOS_DEVICE_TYPE.iPhone5;
			//ロジック作成用に倍率等を反映させる。
			iWDensity = 320;
			iHDensity = 568;
			fIosLogicRatio = 2f;
		}
		else if(screenHeight == 750 && screenWidth == 1334)
		{
			this.iosDeviceType = IOS_DEVICE_TYPE.iPhone6;
			//ロジック作成用に倍率等を反映させる。
			iWDensity = 375;
			iHDensity = 667;
			fIosLogicRatio = 2f;
		}
		else if((screenHeight == 1080 && screenWidth == 1920) || (screenHeight == 1242 && screenWidth == 2208))
		{
			this.iosDeviceType = IOS_DEVICE_TYPE.iPhone6p;
			//ロジック作成用に倍率等を反映させる。
			iWDensity = 414;
			iHDensity = 736;
			fIosLogicRatio = 3f;
		}
		else//不明なデバイスはiPhone5扱い
		{
			this.iosDeviceType = IOS_DEVICE_TYPE.iPhone5;
			//ロジック作成用に倍率等を反映させる。
			iWDensity = 320;
			iHDensity = 568;
			fIosLogicRatio = 2f;
		}
	}


	//--------------------------------------------------
	// メンバ関数：JavaScript:url受け渡し用
	//--------------------------------------------------
	//JavaScript用メソッド
	public void testMoveScene(string[] strArrArg)
	{
		// Each test method reads only strArrArg[0]; this one loads the scene with that name.
		Application.LoadLevel(strArrArg[0]);
	}
	
	//バナーの表示を全部トグルを操作
	public void testBannerShow(string[] strArrArg)
	{
		// The argument is parsed as the 1-based banner number; a non-numeric string makes
		// int.Parse throw FormatException.
		ctrlBannerView(int.Parse(strArrArg[0]), true);
	}
	public void testBannerHide(string[] strArrArg)
	{
		ctrlBannerView(int.Parse(strArrArg[0]), false);
	}
	
	//アイコンの表示を全部トグルを操作
	public void testIconShow(string[] strArrArg)
	{
		ctrlIconView(int.Parse(strArrArg[0]), true);
	}
	public void testIconHide(string[] strArrArg)
	{
		ctrlIconView(int.Parse(strArrArg[0]), false);
	}
	
	/***********インタースティシャル関係************/
	public void testIntersShow(string[] strArrArg)
	{
		// Other names, "Adcrops" included, do nothing here.
		switch(strArrArg[0])
		{
			case "imobile":
				ctrlIntersView("imobile");
				break;
			case "nend":
				ctrlIntersView("nend");
				break;
			case "Adfurikun":
				ctrlIntersView("Adfurikun");
				break;
			case "Aid":
				ctrlIntersView("Aid");
				break;
			case "Dispersion":
				ctrlIntersDispersionView();
				break;
			case "TimeLag":
				ctrlIntersWTimeLag();
				break;
		}
	}
	
	/***********ウォール関係************/
	public void testWallShow(string[] strArrArg)
	{
		switch(strArrArg[0])
		{
			case "AppliPromotion":
				ctrlWallAdView("AppliPromotion");
				break;
				
			case "imobile":
				ctrlWallAdView("imobile");
				break;
				
			case "Adcrops":
				ctrlWallAdView("Adcrops");
				break;
		}
	}
	
	/// <summary>
	/// Also deletes "AdRateVer", so the next GetFileAds run compares the server version against 0.
	/// </summary>
	public void testPlayerPrefsDeleteAll()
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}
	
	//シングルトン
	private static AdsManager _oInstAdsManager = null;
	/// <summary>
	/// Set by the first Awake; null before that.
	/// </summary>
	public static AdsManager instance
	{
		get { return _oInstAdsManager; }
	}
}
