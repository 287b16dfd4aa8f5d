/*
 * Rotates icon ads between i-mobile and nend with the same weighted, per-cycle draw as the banner
 * manager, but with no language check. AwakeIcon must run first: it clamps the icon size and
 * count, configures nend through AwakeNendIcon, enables i-mobile and sums both rates into
 * iIconTotalRate. Show starts the loop setIconDispersion → hideTargetIcon/showTargetIcon → Invoke.
 * The i-mobile callbacks check AdsManager's bAdAwake and its bAwakeLastIconView entry for this
 * icon slot, so they do not hide an icon the manager still wants shown. Trace and error text is
 * appended to strings on AdsManager.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AdsIconManager : MonoBehaviour {
	/// <summary>
	/// 時間割合によるアイコン広告の分散　表示analysis
	/// </summary>
	private AdsManager			gcAdsMng;
	private GameObject			goTmp;

	/// <summary>
	/// True from Show until Hide. showTargetIcon displays an icon and reschedules the rotation only
	/// while this is set.
	/// </summary>
	public bool					bIconShow;
	public float				fIconRefreshRate;
	/// <summary>
	/// Relative weights. AwakeIcon sets a rate to 0 when its network cannot be used.
	/// </summary>
	public int					iIconImRate;
	public int					iIconNendRate;
	private bool				bUseIconNend;
	private bool				bUseIconIm;
	public string				strNowIcon;
	public string				strPrevIcon;
	/// <summary>
	/// Sum of both rates. There is no minimum, so it is 0 when neither network is usable.
	/// </summary>
	public int					iIconTotalRate;
	/// <summary>
	/// Picks per network in the current cycle, subtracted from the rates in setIconDispersion.
	/// </summary>
	public int					iIconImViewNum;
	public int					iIconNendViewNum;
	public bool					bImFirstShow;

	/// <summary>
	/// One-based slot number. It is read as bAwakeLastIconView[iImIconNo − 1] on AdsManager.
	/// </summary>
	public int					iImIconNo;

	/// <summary>
	/// nend広告アクセス用パラメータ　Icon用
	/// </summary>
	public GameObject			goNendIcon;						// NendAdIconプレハブ
	public NendAdIcon			gcNendAdIcon;
	public string				strNendApiKeyAndroid;			//	applicationKey 「管理画面>メディア管理」ページの「メディア情報」を確認して、
																//  アプリにマッチする applicationKey をここに記入してください
	public int					iNendSpotIdAndroid;				// spotId 同様に、アプリにマッチする spotId をここに記入してください
	public string				strNendApiKeyIos;				// ↑と同様に、iOS 用の applicationKey をここに記入してください
	public int					iNendSpotIdIos;					// ↑と同様に、iOS 用の spotId をここに記入してください

	/// <summary>
	/// i-mobile広告アクセス用パラメータ　Icon用
	/// </summary>
	public string				strIconImSpotIdAndroid;			// 生成された spotId(Android 用)
	public string				strIconImSpotIdIos;				// 生成された spotId(iOS 用)
	public string				strIconImSpotIdCommon;			// 生成された spotId
	public IMobileSdkAdsUnityPlugin.AdValignPosition			IMIconVertical;				// Iconの縦位置設定
	public IMobileSdkAdsUnityPlugin.AdAlignPosition				IMIconHorizontal = IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER;			// Iconの横位置設定
	public int					iImIconMarginTop;				// Iconのマージン上部
	public int					iImIconMarginBottom;			// Iconのマージン下部
	public int					iImIconMarginLeft;				// Iconのマージン左部
	public int					iImIconMarginRight;				// Iconのマージン右部
	public bool					bImIconMargin;					// Iconのマージン使用
	public int					iImIconCalcMarginTop;			// Iconの演算マージン上部
	public int					iImIconCalcMarginLeft;			// Iconの演算マージン左部
	/// <summary>
	/// Id returned by the i-mobile show call. A value of 0 makes setShowImIcon create the view
	/// first.
	/// </summary>
	public int					iImIconCtrlId;					// Iconの操作Id
	/// <summary>
	/// Set by the first ready callback. It is needed, together with bImFirstShow, before
	/// setShowImIcon drives the i-mobile view.
	/// </summary>
	public bool					bImIconPrepara;					// データ情報取得可能

	/// <summary>
	/// 表示数パラメータ
	/// </summary>
	public int					iIconNumCommon = 6;				// 表示数
	/// <summary>
	/// 表示サイズパラメータ
	/// </summary>
	public int					iIconSizeCommon	= 50;			// 表示サイズ

	/// <summary>
	/// 表示位置パラメータ
	/// </summary>
	public AdDataType.enumAdHPosProperty			IconHPosCommon;
	public AdDataType.enumAdWPosProperty			IconWPosCommon;

	public int					iIconMarginTopCommon;			// Iconの上部マージン
	public int					iIconMarginBottomCommon;		// Iconの下部マージン
	public int					iIconMarginLeftCommon;			// Iconの左部マージン
	public int					iIconMarginRightCommon;			// Iconの右部マージン

	/// <summary>
	/// Awakeアイコン
	/// </summary>
	public void					AwakeIcon() {
		DontDestroyOnLoad( gameObject );
		gcAdsMng				= GameObject.FindGameObjectWithTag("AdsManager").gameObject.GetComponent<AdsManager>();
		//i-mobile広告の宣言
		//SpotIdのプラットフォーム別設定
		strIconImSpotIdCommon	= strIconImSpotIdAndroid;
		if ( iIconSizeCommon < 47 ||
		     57 < iIconSizeCommon		) {
			iIconSizeCommon			= 50;
		}
		// The ratio is applied only when it exceeds 1, so the size can only grow, up to 57.
		if ( 1.0f < gcAdsMng.fRatioCalc ) {
			iIconSizeCommon			= (int)( gcAdsMng.fRatioCalc * iIconSizeCommon );
			if ( 57		< iIconSizeCommon ) {
				iIconSizeCommon		= 57;
			}
		}
		if ( iIconNumCommon < 1 ||
		     5 < iIconNumCommon			) {
			iIconNumCommon			= 1;
		}

		//nend広告の宣言
		if ( goNendIcon != null &&
		     0 < iIconNendRate			) {				// nend広告展開時
			AwakeNendIcon();
		} else {										// nend広告未展開時
			iIconNendRate		= 0;
			bUseIconNend		= false;
		}
		//imobile広告宣言
		if ( 0 < gcAdsMng.strImPublisherId.Length &&				// publisherId記入時
		     0 < gcAdsMng.strImMediaIdCommon.Length &&				// mediaId記入時
		     0 < strIconImSpotIdCommon.Length &&				// imspotId記入時
		     0 < iIconImRate ) {
			bUseIconIm					= true;
			IMobileSdkAdsUnityPlugin.addObserver( gameObject.name);
		} else {												// i-mobile広告未展開時
			iIconImRate					= 0;
			bUseIconIm					= false;
		}
		//合計値
		iIconTotalRate = iIconNendRate + iIconImRate;
		goTmp		= null;
	}
	/// <summary>
	/// Writes the settings into the prefab's NendAdIcon, then instantiates it and keeps the copy's
	/// component for Show and Hide.
	/// </summary>
	public void					AwakeNendIcon() {
		//nend広告の宣言		
		gcNendAdIcon							= goNendIcon.GetComponent<NendAdIcon>();
		gcNendAdIcon.account.android.apiKey		= strNendApiKeyAndroid;
		gcNendAdIcon.account.android.spotID		= iNendSpotIdAndroid;
		gcNendAdIcon.account.iOS.apiKey			= strNendApiKeyIos;
		gcNendAdIcon.account.iOS.spotID			= iNendSpotIdIos;
		gcNendAdIcon.orientation				= NendAd.Orientation.LANDSCAPE;
		gcNendAdIcon.automaticDisplay			= false;				// 自動で表示するかどうか。falseの場合、手動でShow()を呼び出さないと表示されません。
		gcNendAdIcon.outputLog					= false;				// ログ出力の設定。
		gcNendAdIcon.gravity					= new NendAd.Gravity[ 2 ];					// Gravityの設定
		if ( IconHPosCommon == AdDataType.enumAdHPosProperty.BOTTOM ) {
			gcNendAdIcon.gravity[ 0 ]				= NendAd.Gravity.BOTTOM;			// 上か下かの位置の初期値を設定。
		} else {
			gcNendAdIcon.gravity[ 0 ]				= NendAd.Gravity.TOP;				// 上か下かの位置の初期値を設定。
		}
		if ( IconWPosCommon == AdDataType.enumAdWPosProperty.LEFT ) {
			gcNendAdIcon.gravity[ 1 ]				= NendAd.Gravity.LEFT;				// 左右の位置の初期値を設定。
		} else if ( IconWPosCommon == AdDataType.enumAdWPosProperty.RIGHT ) {
			gcNendAdIcon.gravity[ 1 ]				= NendAd.Gravity.RIGHT;				// 左右の位置の初期値を設定。
		} else {
			gcNendAdIcon.gravity[ 1 ]				= NendAd.Gravity.CENTER_HORIZONTAL;	// 左右の位置の初期値を設定。
		}
		int	iMarginTmpB					= iIconMarginBottomCommon;
		int	iMarginTmpT					= iIconMarginTopCommon;
		// Same width scaling as the banner. Example: width 640, margin 20 → 25.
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
		gcNendAdIcon.margin.bottom				= iMarginTmpB;
		gcNendAdIcon.margin.top					= iMarginTmpT;
		gcNendAdIcon.margin.left				= iIconMarginLeftCommon;
		gcNendAdIcon.margin.right				= iIconMarginRightCommon;
		// CENTER: the free width is split evenly into a left margin per icon, but only when it
		// exceeds the icon count. Example: width 720, size 57, 5 icons → 720−285 = 435, 435/5 = 87
		// per icon.
		int iSpaceSize							= 0;
		if ( IconWPosCommon == AdDataType.enumAdWPosProperty.CENTER ) {
			int	iIconSpace				= gcAdsMng.iWDensity -
				( iIconSizeCommon * iIconNumCommon );
			if ( iIconNumCommon < iIconSpace ) {
				iSpaceSize				= iIconSpace / iIconNumCommon;
			}
		} else if ( IconWPosCommon == AdDataType.enumAdWPosProperty.LEFT ||
		            IconWPosCommon == AdDataType.enumAdWPosProperty.RIGHT ) {
			// LEFT or RIGHT: a fixed extra offset on the outer edge, 13 or 15 for several icons
			// and 9 or 10 for a single one.
			if ( 1 < iIconNumCommon ) {
				if ( IconWPosCommon == AdDataType.enumAdWPosProperty.LEFT ) {
					gcNendAdIcon.margin.left		+= 13.0f;
				} else if ( IconWPosCommon == AdDataType.enumAdWPosProperty.RIGHT ) {
					gcNendAdIcon.margin.right		+= 15.0f;
				}
			} else {
				if ( IconWPosCommon == AdDataType.enumAdWPosProperty.LEFT ) {
					gcNendAdIcon.margin.left		+= 9.0f;
				} else if ( IconWPosCommon == AdDataType.enumAdWPosProperty.RIGHT ) {
					gcNendAdIcon.margin.right		+= 10.0f;
				}
			}
		}
		gcNendAdIcon.icon				= new NendAd.Icon[ iIconNumCommon ];											// 表示させるアイコンの本数と内容を設定します。
		for ( int ii = 0; ii < gcNendAdIcon.icon.Length; ii++ ) {
			gcNendAdIcon.icon[ ii ]				= new NendAd.Icon();
			gcNendAdIcon.icon[ ii ].size			= iIconSizeCommon;											// icon の大きさを最大 icon サイズ内で自由に設定してください。デフォルトは icon の最大サイズと同じになります
			gcNendAdIcon.icon[ ii ].spaceEnabled	= false;											// 表示させるアイコン同士の間隔を設定できます　これをtrueにしたとき、iconのspaceEnabledを設定してあるものはそちらが優先される
			gcNendAdIcon.icon[ ii ].titleVisible	= false;											// アイコン広告下部に表示される説明文を非表示にできます
			gcNendAdIcon.icon[ ii ].titleColor		= "#000000";										// 説明文の文字色を設定できます
			gcNendAdIcon.icon[ ii ].gravity			= new NendAd.Gravity[ 0 ];					// 個別のIconの位置
			gcNendAdIcon.icon[ ii ].margin			= new NendAd.Margin();
			gcNendAdIcon.icon[ ii ].margin.top		= 0;											// 上下左右ごとにアイコンの間隔を指定できます
			gcNendAdIcon.icon[ ii ].margin.bottom	= 0;												// 下マージン
			if ( IconWPosCommon == AdDataType.enumAdWPosProperty.CENTER ) {
				gcNendAdIcon.icon[ ii ].margin.left		= iSpaceSize;									// 左マージン
			} else {
				// Away from CENTER, the first icon sits flush and each later one gets a left
				// margin of 13.
				if ( ii == 0 ) {
					gcNendAdIcon.icon[ ii ].margin.left		= 0;										// 左マージン
				} else {
					gcNendAdIcon.icon[ ii ].margin.left		= 13;										// 左マージン
				}
			}
			gcNendAdIcon.icon[ ii ].margin.right	= 0;												// 右マージン
		}
		// Only one edge is scaled further, bottom before top, and only when fRatioCalc exceeds 1.
		if ( 0 < gcNendAdIcon.margin.bottom &&
		     1.0 < gcAdsMng.fRatioCalc     ) {
			gcNendAdIcon.margin.bottom			= gcNendAdIcon.margin.bottom * gcAdsMng.fRatioCalc + gcAdsMng.iAddMarginTop;
		} else if ( 0 < gcNendAdIcon.margin.top &&
		            1.0 < gcAdsMng.fRatioCalc     ) {
			gcNendAdIcon.margin.top				= gcNendAdIcon.margin.top * gcAdsMng.fRatioCalc     + gcAdsMng.iAddMarginTop;
		}
		goTmp						= Instantiate( goNendIcon) as GameObject;
		gcNendAdIcon				= goTmp.GetComponent<NendAdIcon>();
		bUseIconNend				= true;
	}
	/// <summary>
	/// Returns unless AwakeIcon enabled i-mobile. It is rerun by the failure callback and by
	/// setShowImIcon when no control id exists.
	/// </summary>
	public void					AwakeImIcon() {
		//i-mobile広告の宣言
		if ( !bUseIconIm ) {
			return;
		}
		IMobileIconParams icn = new IMobileIconParams();
		icn.iconSize				= iIconSizeCommon;
		icn.iconNumber				= iIconNumCommon;
		icn.iconTitleEnable			= false;
		if ( IconHPosCommon == AdDataType.enumAdHPosProperty.BOTTOM ) {
			IMIconVertical			= IMobileSdkAdsUnityPlugin.AdValignPosition.BOTTOM;		// 初期設定は、下部
		} else {
			IMIconVertical			= IMobileSdkAdsUnityPlugin.AdValignPosition.TOP;		// 初期設定は、上部
		}
		if ( IconWPosCommon == AdDataType.enumAdWPosProperty.LEFT ) {
			IMIconHorizontal		= IMobileSdkAdsUnityPlugin.AdAlignPosition.LEFT;		// 初期設定は、横位置左
		} else if ( IconWPosCommon == AdDataType.enumAdWPosProperty.RIGHT ) {
			IMIconHorizontal		= IMobileSdkAdsUnityPlugin.AdAlignPosition.RIGHT;		// 初期設定は、横位置右
		} else {
			IMIconHorizontal		= IMobileSdkAdsUnityPlugin.AdAlignPosition.CENTER;		// 初期設定は、横位置センター
		}
		iImIconMarginBottom			= iIconMarginBottomCommon;
		iImIconMarginTop			= iIconMarginTopCommon;
		iImIconMarginLeft			= iIconMarginLeftCommon;
		IMobileSdkAdsUnityPlugin.registerInline( gcAdsMng.strImPublisherId, gcAdsMng.strImMediaIdCommon, strIconImSpotIdCommon );
	    IMobileSdkAdsUnityPlugin.start( strIconImSpotIdCommon );
		// The icon strip is placed by the alignment values with the size and count from icn, then
		// hidden straight away.
		iImIconCtrlId				= IMobileSdkAdsUnityPlugin.show( strIconImSpotIdCommon, IMobileSdkAdsUnityPlugin.AdType.ICON, IMIconHorizontal, IMIconVertical, icn );
		setShowImIcon( false );
		icn	= null;
	}

	/// <summary>
	/// imobile広告sdk情報取得
	/// </summary>
	/// <param name="value">Value.</param>
	public void imobileSdkAdsSpotDidReady(string value) {
		// Only the first ready callback acts. It hides the icon unless AdsManager is awake and
		// wants this slot shown, applies the manager's icon parameters, and repeats the same check
		// after 1 second.
		if ( !bImIconPrepara ) {
			bImIconPrepara		= true;
			// 配信保留中のものがあった場合は、Statusチェンジを行わせない
			if ( !gcAdsMng.bAdAwake || !gcAdsMng.bAwakeLastIconView[ iImIconNo - 1 ] ) {
				setShowImIcon(false);
			}
			gcAdsMng.setImIconParam();
			StartCoroutine( "scimobileSdkAdsSpotDidReady" );
		}
	}
	IEnumerator scimobileSdkAdsSpotDidReady () {
		yield return new WaitForSeconds( 1.0f );
		if ( !gcAdsMng.bAdAwake || !gcAdsMng.bAwakeLastIconView[ iImIconNo - 1 ] ) {
			setShowImIcon(false);
		}
	}
	/// <summary>
	/// Appends the error value and this object's name to AdsManager's error strings, separated by
	/// ':', then runs the setup again.
	/// </summary>
	public void imobileSdkAdsSpotDidFail(string value) {
		gcAdsMng.strImErrorNo		+= ":" + value;
		gcAdsMng.strImErrorObject	+= ":" + gameObject.name;
		AwakeImIcon();
	}
	public void imobileSdkAdsSpotDidShow(string value) {
		// The first show callback sets the flag and hides the icon, under the same AdsManager
		// check as the ready callback.
		if ( !bImFirstShow ) {
			bImFirstShow		= true;
			// 配信保留中のものがあった場合は、Statusチェンジを行わせない
			if ( !gcAdsMng.bAdAwake || !gcAdsMng.bAwakeLastIconView[ iImIconNo - 1 ] ) {
				setShowImIcon(false);
			}
		}
	}
	/// <summary>
	/// アイコンショースター
	/// </summary>
	public 	void	setShowNendIcon( bool bShow ) {
		// Does nothing unless nend was configured by AwakeNendIcon.
		if ( bUseIconNend ) {
			if ( bShow ) {
				gcNendAdIcon.Show();
			} else {
				gcNendAdIcon.Hide();
			}
		}
	}
	public void		setShowImIcon( bool bShow ) {
		//i-mobile広告のアイコン表示
		if ( bUseIconIm && bImIconPrepara && bImFirstShow) {
			if ( iImIconCtrlId != 0 ) {
				if ( bShow ) {
					gcAdsMng.strImIconTest		+= "\nbShow => true";
				} else {
					gcAdsMng.strImIconTest		+= "\nbShow => false";
				}
				IMobileSdkAdsUnityPlugin.setVisibility( iImIconCtrlId, bShow );
			} else {
				// Creates the view, then repeats the request so it reaches the new control id.
				AwakeImIcon();
				setShowImIcon( bShow );
			}
		} else {
			// While i-mobile is not ready, a show request falls back to nend, but only when nend
			// is enabled, and records that in strNowIcon.
			if ( bUseIconNend && bShow ) {
				strNowIcon	= "nend";
				setShowNendIcon( bShow );
			}
		}
	}
	/// <summary>
	/// Cancels the pending rotation, hides both networks and clears the names, so the next pick has
	/// nothing to hide.
	/// </summary>
	public void	Hide() {
		CancelInvoke("setIconDispersion");
		bIconShow				= false;
		setShowImIcon( false );
		setShowNendIcon( false );
		strPrevIcon			= null;
		strNowIcon			= null;
	}
	/// <summary>
	/// A name mismatch (for example after a fallback) resets everything first. CancelInvoke keeps a
	/// single timer.
	/// </summary>
	public void Show() {
		if ( strNowIcon != strPrevIcon ) {
			Hide();
		}
		bIconShow			= true;
		CancelInvoke("setIconDispersion");
		setIconDispersion();
	}
	public void	setIconDispersion() {
		//アイコン表示の分散制御
		int	iNowIconRate		= iIconTotalRate - ( iIconImViewNum +
		                                     iIconNendViewNum   );
		// When the cycle is used up, both counters reset to start a new cycle.
		if ( iNowIconRate <= 0 ) {
			iIconImViewNum		= 0;
			iIconNendViewNum	= 0;
			iNowIconRate		= iIconTotalRate;
		}
		int iIconRand		= Random.Range( 1, iNowIconRate + 1 );
		if ( iIconRand <= ( iIconImRate - iIconImViewNum ) ) {
			strNowIcon		= "i-mobile";
		} else if ( iIconRand <= iNowIconRate ) {
			strNowIcon		= "nend";
		} else {
			strNowIcon		= "Error";
		}
		//表示AD決定
		if ( bIconShow ) {
			// The hide step is skipped only when nothing has been shown since Hide.
			if ( strPrevIcon != "" && strPrevIcon != null ) {	// strNowIcon != strPrevIcon：リザルト落ちなど、途中リセットで無く、strNowIcon == strPrevIconの場合もあるので消す
				hideTargetIcon();
			}
			showTargetIcon();
		}
	}
	public void	hideTargetIcon() {
		//広告の操作・消去
		if ( strNowIcon != strPrevIcon ) {
			switch ( strPrevIcon ) {
				case "i-mobile":
					setShowImIcon( false );
					break;
				case "nend":
					setShowNendIcon( false );
					break;
			}
		}
	}
	/// <summary>
	/// Counts the pick, shows the icon only if it changed, records it and schedules the next
	/// rotation. Unknown names show i-mobile without counting a view.
	/// </summary>
	public void	showTargetIcon() {
		//広告の操作・表示
		if ( bIconShow ) {
			switch ( strNowIcon ) {
				case "i-mobile":				// i-mobileアイコン表示
					iIconImViewNum++;
					if ( strNowIcon != strPrevIcon ) {
						setShowImIcon( true );
					}
					strPrevIcon			= "i-mobile";
					break;
				case "nend":					// nendアイコン表示
					iIconNendViewNum++;
					if ( strNowIcon != strPrevIcon ) {
						setShowNendIcon( true );
					}
					strPrevIcon			= "nend";
					break;
				default:						// 万が一用、i-mobile表示
					if ( strNowIcon != strPrevIcon ) {
						setShowImIcon( true );
					}
					strPrevIcon			= "i-mobile";
					break;
			}
			Invoke("setIconDispersion", fIconRefreshRate);
		}
	}
}
