/*
 * Rotates banner ads among three SDKs (Adfurikun, i-mobile and nend), weighting each by its rate
 * so that every network gets its share over a cycle. AwakeBanner must run first: it finds the
 * AdsManager by tag, decides which networks can be used and sums their rates into
 * iBannerTotalRate. Show starts the loop. setBannerDispersion draws a network, hideTargetBanner
 * hides the previous one, and showBannerTarget shows the new one and schedules setBannerDispersion
 * again through Invoke. The i-mobile callbacks set readiness flags, and setShowImBanner checks
 * those flags before it touches the i-mobile view.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdsBannerManager : MonoBehaviour {
	/// <summary>
	/// 時間割合によるバナー広告の分散　表示analysis
	/// </summary>
	private AdsManager			gcAdsMng;
	private GameObject			goTmp;

	/// <summary>
	/// True from Show until Hide. showBannerTarget displays a banner and reschedules the rotation
	/// only while this is set.
	/// </summary>
	public bool					bBannerShow;
	/// <summary>
	/// Delay in seconds passed to Invoke between two rotations.
	/// </summary>
	public float				fBannerRefreshRate;
	/// <summary>
	/// Relative weight of each network. AwakeBanner sets a network's weight to 0 when that network
	/// cannot be used.
	/// </summary>
	public int					iBannerAdfuriRate;
	public int					iBannerImRate;
	public int					iBannerNendRate;
	private bool				bUseBannerAdfuri;
	private bool				bUseBannerNend;
	private bool				bUseBannerIm;
	/// <summary>
	/// Name of the network picked last ("Adfurikun", "i-mobile", "nend", "Kaigai" or "Error").
	/// strPrevBanner holds the one actually on screen, so the next pick knows what to hide.
	/// </summary>
	public string				strNowBanner;
	public string				strPrevBanner;
	/// <summary>
	/// Sum of the three rates after AwakeBanner. It is the length of one rotation cycle.
	/// </summary>
	public int					iBannerTotalRate;
	/// <summary>
	/// How often each network has been picked in the current cycle. setBannerDispersion subtracts
	/// these counts from the rates to get the remaining weights.
	/// </summary>
	public int					iBannerAdfuriViewNum;
	public int					iBannerImViewNum;
	public int					iBannerNendViewNum;
	/// <summary>
	/// Set by the first ready callback. setShowImBanner drives the i-mobile view only after this
	/// and bImFirstShow are both true.
	/// </summary>
	public bool					bImPrepara;
	public bool					bImFirstShow;

	public int					iImIconNo;

	/// <summary>
	/// i-mobile広告アクセス用パラメータ　バナー用
	/// </summary>
	public string				strBannerImSpotIdAndroid;		// 生成された spotId(Android 用)
	public string				strBannerImSpotIdIos;			// 生成された spotId(iOS 用)
	public string				strBannerImSpotIdCommon;		// 生成された spotId
	public IMobileSdkAdsUnityPlugin.AdValignPosition			IMBannerVertical;			// バナーの縦位置設定
	public IMobileSdkAdsUnityPlugin.AdAlignPosition				IMBannerHorizontal = IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER;			// バナーの横位置設定
	public int					iImBannerMarginTop;				// バナーのマージン上部
	public int					iImBannerMarginBottom;			// バナーのマージン下部
	public bool					bImBannerMargin;				// バナーのマージン使用
	public int					iImBannerCalcMarginTop;			// バナーの演算マージン上部
	public int					iImBannerCalcMarginLeft;		// バナーの演算マージン左部
	/// <summary>
	/// Id returned by IMobileSdkAdsUnityPlugin.show. A value of 0 means the view has not been
	/// created yet, and then setShowImBanner calls AwakeImBanner.
	/// </summary>
	public int					iImBannerCtrlId;				// バナーの操作Id

	/// <summary>
	/// nend広告アクセス用パラメータ　バナー用
	/// </summary>
	public GameObject			goNendBanner;					// NendAdBannerプレハブ
	public NendAdBanner			gcNendAdBanner;
	public string				strNendApiKeyAndroid;			//	applicationKey 「管理画面>メディア管理」ページの「メディア情報」を確認して、
																//  アプリにマッチする applicationKey をここに記入してください
	public int					iNendSpotIdAndroid;				// spotId 同様に、アプリにマッチする spotId をここに記入してください
	public string				strNendApiKeyIos;				// ↑と同様に、iOS 用の applicationKey をここに記入してください
	public int					iNendSpotIdIos;					// ↑と同様に、iOS 用の spotId をここに記入してください

	/// <summary>
	/// 表示位置パラメータ
	/// </summary>
	public AdDataType.enumAdHPosProperty			BannerHPosCommon;

	public int					iBannerMarginTopCommon;			// バナーの上部マージン
	public int					iBannerMarginBottomCommon;		// バナーの下部マージン

	/// <summary>
	/// Awakeバナー
	/// </summary>
	public void					AwakeBanner() {
		DontDestroyOnLoad( gameObject );
		gcAdsMng		= GameObject.FindGameObjectWithTag("AdsManager").gameObject.GetComponent<AdsManager>();
		// Every later i-mobile call uses the common spot id, which is filled from the Android
		// field here.
		strBannerImSpotIdCommon = strBannerImSpotIdAndroid;
		// The full weighted setup runs on Japanese-language devices, or for any object not named
		// AdsBannerManager1 (or its clone). That object on other devices only enables Adfurikun
		// and shows it at once.
		if ( Application.systemLanguage == SystemLanguage.Japanese ||
		     (gameObject.name != "AdsBannerManager1" && gameObject.name != "AdsBannerManager1(Clone)") ) {
			//アドバーの宣言
			if ( gcAdsMng.goAdfuriJp == null	||			// AdfurikunManager未展開時
			     iBannerAdfuriRate <= 0 ) {
				iBannerAdfuriRate	= 0;
				bUseBannerAdfuri	= false;
			} else {
				bUseBannerAdfuri	= true;
			}
			//nend広告の宣言
			if ( goNendBanner != null &&
			     0 < iBannerNendRate	) {				// nend広告展開時
				AwakeNendBanner();
			} else {										// nend広告未展開時
				iBannerNendRate	= 0;
				bUseBannerNend	= false;
			}
			//imobile広告宣言
			if ( 0 < gcAdsMng.strImPublisherId.Length &&				// publisherId記入時
			     0 < gcAdsMng.strImMediaIdCommon.Length &&				// mediaId記入時
			     0 < strBannerImSpotIdCommon.Length &&				// imspotId記入時
			     0 < iBannerImRate ) {
				IMobileSdkAdsUnityPlugin.addObserver( gameObject.name);
				bUseBannerIm					= true;
			} else {												// i-mobile広告未展開時
				iBannerImRate					= 0;
				bUseBannerIm					= false;
			}
			//合計値のリペア
			if ( iBannerAdfuriRate	+
			     iBannerNendRate	+
			     iBannerImRate		<= 0 ) {
				iBannerAdfuriRate	= 1;
				bUseBannerAdfuri	= true;
			}
			iBannerTotalRate = iBannerAdfuriRate +
					iBannerNendRate +
					iBannerImRate;
		} else if ( gameObject.name == "AdsBannerManager1" || gameObject.name == "AdsBannerManager1(Clone)" ) {
			bUseBannerAdfuri	= true;
			setShowAdfuriBanner( true );
		}
		goTmp		= null;
	}
	/// <summary>
	/// Awakeバナー＞nendバナー
	/// </summary>
	public void					AwakeNendBanner() {
		//nend広告の宣言		
		gcNendAdBanner = goNendBanner.GetComponent<NendAdBanner>();
		gcNendAdBanner.account.android.apiKey	= strNendApiKeyAndroid;
		gcNendAdBanner.account.android.spotID	= iNendSpotIdAndroid;
		gcNendAdBanner.account.iOS.apiKey		= strNendApiKeyIos;
		gcNendAdBanner.account.iOS.spotID		= iNendSpotIdIos;
		gcNendAdBanner.size						= NendAd.BannerSize.SIZE_320x50;
		gcNendAdBanner.automaticDisplay			= false;				// 自動で表示するかどうか。falseの場合、手動でShow()を呼び出さないと表示されません。
		gcNendAdBanner.outputLog				= false;				// ログ出力の設定。
		gcNendAdBanner.gravity					= new NendAd.Gravity[ 2 ];
		if ( BannerHPosCommon == AdDataType.enumAdHPosProperty.BOTTOM ) {
			gcNendAdBanner.gravity[ 0 ]				= NendAd.Gravity.BOTTOM;			// 上か下かの位置の初期値を設定。
		} else {
			gcNendAdBanner.gravity[ 0 ]				= NendAd.Gravity.TOP;			// 上か下かの位置の初期値を設定。
		}
		gcNendAdBanner.gravity[ 1 ]				= NendAd.Gravity.CENTER_HORIZONTAL;	// 左右の位置の初期値を設定。
		int	iMarginTmpB	= iBannerMarginBottomCommon;
		int	iMarginTmpT	= iBannerMarginTopCommon;
		// On widths above 320, a margin grows by a quarter of what full width/320 scaling would
		// add. Example: width 640, margin 20 → 20*2=40, extra 20, 20/4=5, margin 25.
		if ( gcAdsMng.iWDensity > 320 ) {
			if ( 0 < iMarginTmpB ) {
				int iMGTmp = (int)( iMarginTmpB * ( gcAdsMng.iWDensity / 320.0f )) - iMarginTmpB;
				iMarginTmpB += iMGTmp / 4;
			}
			if ( 0 < iMarginTmpT ) {
				int iMGTmp = (int)( iMarginTmpT * ( gcAdsMng.iWDensity / 320.0f )) - iMarginTmpT;
				iMarginTmpT += iMGTmp / 4;
			}
		}
		gcNendAdBanner.margin.bottom			= iMarginTmpB;
		gcNendAdBanner.margin.top				= iMarginTmpT;
		gcNendAdBanner.margin.left				= 0;
		gcNendAdBanner.margin.right				= 0;
		// Only one edge is scaled further, by fRatioCalc plus iAddMarginTop, and only when the
		// ratio exceeds 1. Bottom takes precedence over top.
		if ( 0 < gcNendAdBanner.margin.bottom &&
		     1.0 < gcAdsMng.fRatioCalc     ) {
			gcNendAdBanner.margin.bottom			= gcNendAdBanner.margin.bottom * gcAdsMng.fRatioCalc + gcAdsMng.iAddMarginTop;
		} else if ( 0 < gcNendAdBanner.margin.top &&
		            1.0 < gcAdsMng.fRatioCalc     ) {
			gcNendAdBanner.margin.top				= gcNendAdBanner.margin.top * gcAdsMng.fRatioCalc     + gcAdsMng.iAddMarginTop;
		}
		goTmp						= Instantiate( goNendBanner) as GameObject;
		gcNendAdBanner				= goTmp.GetComponent<NendAdBanner>();
		bUseBannerNend				= true;
	}
	/// <summary>
	/// Awake imobileバナー
	/// </summary>
	public void					AwakeImBanner() {
		//imobile広告の宣言
		if ( !bUseBannerIm ) {
			return;
		}
		if ( BannerHPosCommon == AdDataType.enumAdHPosProperty.BOTTOM ) {
			IMBannerVertical			= IMobileSdkAdsUnityPlugin.AdValignPosition.BOTTOM;		// 初期設定は、下部
		} else {
			IMBannerVertical			= IMobileSdkAdsUnityPlugin.AdValignPosition.TOP;		// 初期設定は、上部
		}
		IMBannerHorizontal			= IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER;		// 初期設定は、横位置センター
		iImBannerMarginBottom		= iBannerMarginBottomCommon;
		iImBannerMarginTop			= iBannerMarginTopCommon;
		if ( gcAdsMng.iWDensity > 320 ) {
			if ( 0 < iImBannerMarginBottom ) {
				int iMGTmp = (int)( iImBannerMarginBottom * ( gcAdsMng.iWDensity / 320.0f )) - iImBannerMarginBottom;
				iImBannerMarginBottom += iMGTmp / 4;
			}
			if ( 0 < iImBannerMarginTop ) {
				int iMGTmp = (int)( iImBannerMarginTop * ( gcAdsMng.iWDensity / 320.0f )) - iImBannerMarginTop;
				iImBannerMarginTop += iMGTmp / 4;
			}
		}
		// When the chosen edge has a margin, the banner is placed at computed offsets instead of
		// by alignment. BOTTOM example: iHDensity 1280, margin 10, ratio 2 → 1280 − (10+50)*2 =
		// 1160, then iAddMarginTop is added.
		if ( ( IMBannerVertical == IMobileSdkAdsUnityPlugin.AdValignPosition.BOTTOM && 0 < iImBannerMarginBottom) ||
		     ( IMBannerVertical == IMobileSdkAdsUnityPlugin.AdValignPosition.TOP    && 0 < iImBannerMarginTop)		)
		{
			bImBannerMargin				= true;
			switch( IMBannerVertical ) {
			case IMobileSdkAdsUnityPlugin.AdValignPosition.BOTTOM:
				iImBannerCalcMarginTop		= (int)( gcAdsMng.iHDensity - ( iImBannerMarginBottom + 50 ) * gcAdsMng.fRatioCalc);
				iImBannerCalcMarginTop		+= gcAdsMng.iAddMarginTop;
				break;
			case IMobileSdkAdsUnityPlugin.AdValignPosition.TOP:
				iImBannerCalcMarginTop		= (int)( ( iImBannerMarginTop + gcAdsMng.iAddMarginTop ) * gcAdsMng.fRatioCalc );
				break;
			}
			// The left offset centres a 320-unit strip, for example width 720 → (720−320)/2 = 200.
			// It stays at its previous value (0 by default) on narrower screens.
			if ( gcAdsMng.iWDensity > 320 ) {
				int iMGTmp = gcAdsMng.iWDensity - 320;
				iImBannerCalcMarginLeft		= iMGTmp / 2;
			}
		}
		IMobileSdkAdsUnityPlugin.registerInline( gcAdsMng.strImPublisherId, gcAdsMng.strImMediaIdCommon, strBannerImSpotIdCommon );
	    IMobileSdkAdsUnityPlugin.start( strBannerImSpotIdCommon );
		if ( bImBannerMargin ) {
			iImBannerCtrlId				= IMobileSdkAdsUnityPlugin.show( strBannerImSpotIdCommon, IMobileSdkAdsUnityPlugin.AdType.BANNER, iImBannerCalcMarginLeft, iImBannerCalcMarginTop);
		} else {
			iImBannerCtrlId				= IMobileSdkAdsUnityPlugin.show( strBannerImSpotIdCommon, IMobileSdkAdsUnityPlugin.AdType.BANNER, IMBannerHorizontal, IMBannerVertical );
		}
		// The view is hidden right after creation and appears only through setShowImBanner(true).
		setShowImBanner( false );
	}

	/// <summary>
	/// imobile広告sdk情報取得
	/// </summary>
	/// <param name="value">Value.</param>
	public void imobileSdkAdsSpotDidReady(string value) {
		// Only the first ready callback acts. It hides the view, then the coroutine hides it again
		// after 1 second and lets AdsManager apply its banner parameters.
		if ( !bImPrepara ) {
			bImPrepara			= true;
			setShowImBanner(false);
			StartCoroutine( "scimobileSdkAdsSpotDidReady" );
		}
	}
	IEnumerator					scimobileSdkAdsSpotDidReady() {
		yield return new WaitForSeconds( 1.0f );
		setShowImBanner( false );
		gcAdsMng.setImBannerParam();
	}
	/// <summary>
	/// A failure retries by running the whole i-mobile setup again.
	/// </summary>
	public void imobileSdkAdsSpotDidFail(string value) {
		AwakeImBanner();
	}
	public void imobileSdkAdsSpotDidShow(string value) {
		// The first show callback hides the view at once. After that, setShowImBanner may change
		// its visibility.
		if ( !bImFirstShow ) {
			bImFirstShow		= true;
			setShowImBanner( false );
		}
	}
	/// <summary>
	/// バナー表示スターター
	/// </summary>
	public void	setShowAdfuriBanner( bool bShow ) {
		//アドフリバナーの表示
		if ( bUseBannerAdfuri ) {
			if ( bShow ) {
				AdfurikunUtility.instance.showBannerAd( 0 );
			} else {
				AdfurikunUtility.instance.hideBannerAd( 0 );
			}
		}
	}
	public	void	setShowNendBanner( bool bShow ) {
		if ( bUseBannerNend ) {
			if ( bShow ) {
				gcNendAdBanner.Show();
			} else {
				gcNendAdBanner.Hide();
			}
		}
	}
	public void		setShowImBanner( bool bShow ) {
		//i-mobile広告のバナー表示
		if ( !bShow && iImBannerCtrlId != 0 ) {
			IMobileSdkAdsUnityPlugin.setVisibility( iImBannerCtrlId, bShow );
		}
		// When i-mobile is not usable or not ready yet, a show request falls back to Adfurikun if
		// its rate is above 0, otherwise to nend, and records that fallback in strNowBanner.
		if ( bUseBannerIm && bImPrepara && bImFirstShow ) {
			if ( iImBannerCtrlId != 0 ) {
				IMobileSdkAdsUnityPlugin.setVisibility( iImBannerCtrlId, bShow );
			} else {
				// Creates the view first, then repeats the request so it reaches the new control
				// id.
				AwakeImBanner();
				setShowImBanner( bShow );
			}
		} else {
			if ( bShow ) {
				if ( 0 < iBannerAdfuriRate ) {
					strNowBanner	= "Adfurikun";
					setShowAdfuriBanner( bShow );
				} else {
					strNowBanner	= "nend";
					setShowNendBanner( bShow );
				}
			}
		}
	}
	/// <summary>
	/// Cancels the pending rotation and hides all three networks. Clearing both names means the
	/// next pick has nothing old to hide.
	/// </summary>
	public void	Hide() {
		CancelInvoke("setBannerDispersion");
		bBannerShow				= false;
		setShowAdfuriBanner( false );
		setShowImBanner( false );
		setShowNendBanner( false );
		strPrevBanner			= null;
		strNowBanner			= null;
	}
	/// <summary>
	/// A mismatch between the current and previous name (for example after a fallback) resets
	/// everything first. CancelInvoke keeps a single timer before the immediate rotation.
	/// </summary>
	public void	Show() {
		if ( strNowBanner != strPrevBanner ) {
			Hide();
		}
		bBannerShow			= true;
		CancelInvoke("setBannerDispersion");
		setBannerDispersion();
	}
	public void	setBannerDispersion() {
		// On non-Japanese devices Adfurikun is always shown and tagged "Kaigai". This path never
		// calls Invoke, so it does not reschedule.
		if ( Application.systemLanguage == SystemLanguage.Japanese ) {
			//広告表示の分散制御
			int	iNowBannerRate		= iBannerTotalRate - ( iBannerAdfuriViewNum +
			                                       iBannerImViewNum   +
			                                       iBannerNendViewNum   );
			// When the cycle is used up, the counters reset and a new cycle starts with the full
			// total.
			if ( iNowBannerRate <= 0 ) {
				iBannerAdfuriViewNum	= 0;
				iBannerImViewNum		= 0;
				iBannerNendViewNum		= 0;
				iNowBannerRate			= iBannerTotalRate;
			}
			int iBannerRand		= Random.Range( 1, iNowBannerRate + 1 );
			if ( iBannerRand <= ( iBannerAdfuriRate - iBannerAdfuriViewNum ) ) {
				strNowBanner		= "Adfurikun";
			} else if ( iBannerRand <= ( iBannerAdfuriRate -
			                             iBannerAdfuriViewNum +
			                             iBannerImRate -
			                             iBannerImViewNum ) ) {
				strNowBanner		= "i-mobile";
			} else if ( iBannerRand <= iNowBannerRate ) {
				strNowBanner		= "nend";
			} else {
				strNowBanner		= "Error";
			}
			//表示AD決定
			if ( bBannerShow ) {
				// The hide step is skipped only when nothing has been shown since Hide.
				if ( strPrevBanner != "" && strPrevBanner != null ) {	// strNowBanner != strPrevBanner：リザルト落ちなど、途中リセットで無く、strNowBanner == strPrevBannerの場合もあるので消す
					hideTargetBanner();
				}
				showBannerTarget();
			}
		} else {
			strNowBanner	= "Kaigai";
			setShowAdfuriBanner( true );
		}
	}
	public void hideTargetBanner() {
		//広告の操作・消去
		if ( strNowBanner != strPrevBanner ) {
			switch ( strPrevBanner ) {
			case "Adfurikun":
				setShowAdfuriBanner( false);
				break;
			case "i-mobile":
				setShowImBanner( false );
				break;
			case "nend":
				setShowNendBanner( false );
				break;
			}
		}
	}
	/// <summary>
	/// Counts the pick, shows the banner only if it changed, records what is on screen and
	/// schedules the next rotation. Unknown names show Adfurikun without counting a view.
	/// </summary>
	public void		showBannerTarget() {
		//広告の操作・表示
		if ( bBannerShow ) {
			switch ( strNowBanner ) {
			case "Adfurikun":				// adfuriバナー表示
				iBannerAdfuriViewNum++;
				if ( strNowBanner != strPrevBanner ) {
					setShowAdfuriBanner( true );
				}
				strPrevBanner			= "Adfurikun";
				break;
			case "i-mobile":				// i-mobileバナー表示
				iBannerImViewNum++;
				if ( strNowBanner != strPrevBanner ) {
					setShowImBanner( true );
				}
				// Until i-mobile is ready setShowImBanner shows a fallback and names it in
				// strNowBanner, so the next pick hides the banner that is really shown.
				strPrevBanner			= strNowBanner;
				break;
			case "nend":					// nendバナー表示
				iBannerNendViewNum++;
				if ( strNowBanner != strPrevBanner ) {
					setShowNendBanner( true );
				}
				strPrevBanner			= "nend";
				break;
			default:						// 万が一用、アドフリ表示
				if ( strNowBanner != strPrevBanner ) {
					setShowAdfuriBanner( true );
				}
				strPrevBanner			= "Adfurikun";
				break;
			}
			Invoke("setBannerDispersion", fBannerRefreshRate);
		}
	}
}
