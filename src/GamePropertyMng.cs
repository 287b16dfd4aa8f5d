/*
 * Holds shared settings and scene references for the game screen, and fills lookup tables from
 * fixed values. Awake finds the PPMng component on the object tagged AppMng and the top and bottom
 * walls by name, then fills the food spec table. getNextLvExp reads the saved level from that
 * PPMng to pick the experience needed for the next level. setCharaPosData fills the per-level
 * character position table and reads the walls found in Awake, so both methods must run after
 * Awake. Most public fields are hidden from the Inspector and hold state that other scripts read
 * and write, such as item timers, popup structs and food lists.
 */
using UnityEngine;
using System.Collections.Generic;
using MyLibrary;

/// <summary>
/// Declared as a MonoBehaviour with protected members, so derived classes can reach the shared
/// references and tables directly.
/// </summary>
public class GamePropertyMng : MonoBehaviour
{
	[HideInInspector]
	//共通のルートゲームオブジェクト
	public GameObject goUIRoot;
	//共通Script
	protected AppMng gcApp;
	/// <summary>
	/// Awake assigns only gcPP among these script references.
	/// </summary>
	protected PPMng gcPP;
	protected AdsManager gcAds;
	protected CharaCtrl gcChara;
	protected NGUIUtilScalableUIRoot gcNGUIScalable;
	/// <summary>
	/// Set in the Inspector; getNextLvExp does not read it, and that method's own table stops at
	/// level 12.
	/// </summary>
	public int iMaxLv;
	public int iOpeningNum;
	public int iHaveMaxMoney;
	public int iHaveMaxItem;
	public int iItemPrice;
	public int iMaxItemBuyNum;
	public int iMaxHelpNum;
	public string strCommonResPath;
	public string strOpeningResPath;
	public string strGameResPath;
	//アイテムの使用状態フラグ
	[HideInInspector]
	public bool bItemUseFlg;
	//アイテムの使用効果時間
	public float fItemUseTime;
	//アイテムの使用効果タイマー
	[HideInInspector]
	public float fItemUseTimer;
	//食べ物登場Panel
	public GameObject goPanel1;
	public GameObject goPanel2;
	public GameObject goPanel3;
	public GameObject goPanel4;
	public GameObject goPanel5;
	//ゲームの背景
	protected GameObject goBg;
	//ステージのエフェクト
	protected GameObject goStage7Ef;
	protected GameObject goStage12Ef;
	protected GameObject goStageMoyaEf;
	//ゲームの壁
	[HideInInspector]
	public GameObject goWallTop;
	[HideInInspector]
	public GameObject goWallDown;
	public GameObject goWallRight;
	protected GameObject goWallLeft;
	//食べ物出現用タイマー
	protected float fFoodAppearTimer;
	//食べ物出現間隔時間（通常時）
	public float fFoodAppearTime;
	//食べ物出現間隔時間（アイテム時）
	public float fFoodAppearTimeItem;
	//食べ物出現間隔時間（演出時）
	[HideInInspector]
	public float fFoodInterval;
	//BGM用AudioSource
	[HideInInspector]
	public AudioSource asBgm;
	//ワンショット再生用AudioSource
	[HideInInspector]
	public AudioSource asOneShot;
	//キャラクター状態
	[HideInInspector]
	public MyDataType.EnumCharaState E_CharaState;
	[HideInInspector]
	public MyDataType.ObjCharaType S_ObjChara;
	//次のキャラに必要な経験値
	[HideInInspector]
	public int iNeedExpNextLv;
	//キャラ用ボイス
	[HideInInspector]
	public AudioSource asCharaVoice;
	//レベルアップ演出が完了したかフラグ
	[HideInInspector]
	public bool bLvUp;
	//以下演出中に表示される
	//レベルアップ演出前背景
	[HideInInspector]
	public GameObject goLvUpBeforeBg;
	[HideInInspector]
	public GameObject goLvUpBeforeWhite;
	[HideInInspector]
	public GameObject goLvUpBeforeWhite2;
	//レベルアップ演出による進化キャラ
	[HideInInspector]
	public GameObject goLvUpEvoChara;
	//レベルアップ演出結果
	[HideInInspector]
	public GameObject goLvUpResult;
	//レベルアップ演出結果の成長部分
	[HideInInspector]
	public GameObject goLvUpResultGrow;
	//登場させるフード数
	public int iFoodMaxNum;
	//登場させるフードの数
	[HideInInspector]
	public int iListFoodNum;
	//食べ物のスペック
	protected float[,] fArrFoodSpec;
	//食べ物のレア度（通常時）
	public int iFoodNRate;
	public int iFoodRRate;
	public int iFoodSRRate;
	//食べ物のレア度（アイテム時）
	public int iFoodNRateItem;
	public int iFoodRRateItem;
	public int iFoodSRRateItem;
	//所持金の座標
	[HideInInspector]
	public Vector3 v3MoneyPos;
	//OP背景ゲームオブジェクト
	protected GameObject goOPEDBg;
	//OP1ゲームオブジェクト
	protected GameObject goOpening;
	//OP Tapゲームオブジェクト
	protected GameObject goOPTap;
	//OP Tapボタン
	protected BtnMng bmOPTap;
	protected TweenScale twsOPTap;
	protected MyDataType.ObjHeaderType S_Header;
	//Help画面
	[HideInInspector]
	public MyDataType.ObjPopUpHelp S_Help;
	//図鑑画面
	[HideInInspector]
	public MyDataType.ObjPopUpGallery S_Gallery;
	[HideInInspector]
	public MyDataType.ObjPopUpGalleryPage S_GalleryPage;
	[HideInInspector]
	public MyDataType.ObjPopUpGalleryDetailBg S_GalleryDetailBg;
	[HideInInspector]
	public MyDataType.ObjPopUpGalleryDetailChara S_GalleryDetailChara;
	//アイテム画面
	[HideInInspector]
	public MyDataType.ObjPopUpItemAndShop S_ItemAndShop;
	//アイテム購入完了画面
	[HideInInspector]
	public MyDataType.ObjPopUpItemBuyEnd S_ItemBuyEnd;
	//設定画面
	[HideInInspector]
	public MyDataType.ObjPopUpSetting S_Setting;
	//アイテムの使用状態ゲームオブジェクト
	[HideInInspector]
	public GameObject goItemUseBg;
	//ヘルプ画面Script
	protected Help gcHelp;
	//アイテム画面Script
	protected ItemShop gcItem;
	//エンディングが完了したかフラグ
	[HideInInspector]
	public bool bEndingEnd;
	//エンディング状況
	[HideInInspector]
	public MyDataType.ObjEnding S_Ending;
	//リセットゲームオブジェクト
	[HideInInspector]
	public MyDataType.ObjReset S_Reset;
	//ゲーム全体の演出状態
	[HideInInspector]
	public bool bEnding;
	[HideInInspector]
	public int iEndingType;
	[HideInInspector]
	public GameObject goTrueEndTitle;
	[HideInInspector]
	public GameObject goTrueEndReset;
	public GameObject goAllNoneActive;
	//フェード用ゲームオブジェクト
	protected GameObject goFadeInOut;
	//ポップアップ背景
	protected GameObject goPopUpBgBlack;
	//フェードアルファ値
	protected TweenAlpha twaFadeInOut;
	//一時用ゲームオブジェクト
	protected GameObject goTmp;

	//ゲーム中のキャラ位置調整用
	[HideInInspector]
	public MyDataType.CharaPosDataType[] arrS_CPDT = new MyDataType.CharaPosDataType[12];

	//食べたフードのリスト
	[HideInInspector]
	public List<string> listFoodEat = new List<string>();
	//登場フードのリスト構造体
	[HideInInspector]
	public List<MyDataType.ObjFoodType> listFoodAppear = new List<MyDataType.ObjFoodType>();
	//図鑑での表示ページ番号
	[HideInInspector]
	public int iGalleryPageNum = 1;
	//登場食材の見た目の調整用
	float fCYPosDiff = -25;

	//共通Script・壁の取得と食べ物のスペック設定
	private void Awake()
	{
		// The PPMng component must sit on the object tagged AppMng and exist when Awake runs,
		// because getNextLvExp dereferences gcPP.
		gcPP = GameObject.FindGameObjectWithTag("AppMng").gameObject.GetComponent<PPMng>();
		// GameObject.Find matches by name and skips inactive objects, so both walls must be active
		// at this point; setCharaPosData later reads their y positions.
		goWallTop = GameObject.Find("WallTop");
		goWallDown = GameObject.Find("WallDown");
		// setFoodSpec needs no other objects, so it can run here whatever order the scene's
		// objects wake in.
		setFoodSpec();
	}

	//経験値が次のレベルに達するために必要な経験値を取得する
	public void getNextLvExp()
	{
		// Looks up the threshold for the level after the saved one: with gcPP.iNowlv at 3, the
		// case 4 branch sets 280.
		switch( gcPP.iNowlv + 1 )
		{
		// Consecutive thresholds grow by 70, 90, 120, 150, 180, 210, 250, 270, 310, 360 and 420.
		case 2:
			iNeedExpNextLv = 70;
			break;
		case 3:
			iNeedExpNextLv = 160;
			break;
		case 4:
			iNeedExpNextLv = 280;
			break;
		case 5:
			iNeedExpNextLv = 430;
			break;
		case 6:
			iNeedExpNextLv = 610;
			break;
		case 7:
			iNeedExpNextLv = 820;
			break;
		case 8:
			iNeedExpNextLv = 1070;
			break;
		case 9:
			iNeedExpNextLv = 1340;
			break;
		case 10:
			iNeedExpNextLv = 1650;
			break;
		case 11:
			iNeedExpNextLv = 2010;
			break;
		case 12:
			iNeedExpNextLv = 2430;
			break;
		// Reached when the saved level is 12 or higher, and when it is below 1, so those cases
		// keep the level-12 threshold of 2430.
		default:
			iNeedExpNextLv = 2430;
			break;

		}
	}

	//食べ物のスペックを設定
	protected void setFoodSpec()
	{
		// Indices run from 0 to 3, but row 0 is never written and stays all zeros, so rows 1 to 3
		// match N, R and SR. Columns 2 and 3 hold the same 180 and 1 for every rarity; only
		// columns 0 and 1 differ between rarities.
		fArrFoodSpec = new float[4,4];
		//Nフード
		fArrFoodSpec[1,0] = 1f;
		fArrFoodSpec[1,1] = 3f;
		fArrFoodSpec[1,2] = 180f;
		fArrFoodSpec[1,3] = 1f;
		//Rフード
		fArrFoodSpec[2,0] = 2f;
		fArrFoodSpec[2,1] = 5f;
		fArrFoodSpec[2,2] = 180f;
		fArrFoodSpec[2,3] = 1f;
		//SRフード
		fArrFoodSpec[3,0] = 3f;
		fArrFoodSpec[3,1] = 10f;
		fArrFoodSpec[3,2] = 180f;
		fArrFoodSpec[3,3] = 1f;
	}

	//ゲーム中のキャラ位置調整用座標を設定
	//キャラクターの画像ファイルが切り替わるたびに表示座標（画像ファイルの中心位置）も切り替わる
	//その際に座標の微調整のための関数
	public void setCharaPosData()
	{
		// Index i holds stage i+1, so level n reads arrS_CPDT[n-1].
		for( int i = 0 ; i < arrS_CPDT.Length ; i++ )
		{
			// Each index from 0 to 11 hits one of the twelve cases, so every element gets all
			// seven per-level values before the shared Y bounds are added.
			switch( (i+1) )
			{
			case 1:
				// X limits are symmetric around zero and range per level from ±197 to ±234.
				arrS_CPDT[i].fXposMin = -234f;
				arrS_CPDT[i].fXposMax = 234f;
				arrS_CPDT[i].fXPosEatDiff = 17.6f;
				arrS_CPDT[i].fYPosEatDiff = 105.3f;
				arrS_CPDT[i].fYPosPivotDiff = -176f;
				// fYPosDepth varies per level, from 7 at level 5 to 169 at level 12.
				arrS_CPDT[i].fYPosDepth = 17f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( -10, -15, 0 );
				break;
			case 2:
				arrS_CPDT[i].fXposMin = -230f;
				arrS_CPDT[i].fXposMax = 230f;
				arrS_CPDT[i].fXPosEatDiff = 25.1f;
				arrS_CPDT[i].fYPosEatDiff = 94.8f;
				arrS_CPDT[i].fYPosPivotDiff = -162f;
				arrS_CPDT[i].fYPosDepth = 17f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( -10, -15, 0 );
				break;
			case 3:
				arrS_CPDT[i].fXposMin = -230f;
				arrS_CPDT[i].fXposMax = 230f;
				arrS_CPDT[i].fXPosEatDiff = 25.7f;
				arrS_CPDT[i].fYPosEatDiff = 55.42f;
				arrS_CPDT[i].fYPosPivotDiff = -186f;
				arrS_CPDT[i].fYPosDepth = 17f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( 4, -7, 0 );
				break;
			case 4:
				arrS_CPDT[i].fXposMin = -200f;
				arrS_CPDT[i].fXposMax = 200f;
				arrS_CPDT[i].fXPosEatDiff = 93.89f;
				arrS_CPDT[i].fYPosEatDiff = 18.69f;
				arrS_CPDT[i].fYPosPivotDiff = -190f;
				arrS_CPDT[i].fYPosDepth = 15f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( 1, -40, 0 );
				break;
			case 5:
				arrS_CPDT[i].fXposMin = -200f;
				arrS_CPDT[i].fXposMax = 200f;
				arrS_CPDT[i].fXPosEatDiff = 32.19f;
				arrS_CPDT[i].fYPosEatDiff = 68.5f;
				arrS_CPDT[i].fYPosPivotDiff = -198f;
				arrS_CPDT[i].fYPosDepth = 7f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( 0, -52, 0 );
				break;
			case 6:
				arrS_CPDT[i].fXposMin = -212f;
				arrS_CPDT[i].fXposMax = 212f;
				arrS_CPDT[i].fXPosEatDiff = 50.37f;
				arrS_CPDT[i].fYPosEatDiff = 106.25f;
				arrS_CPDT[i].fYPosPivotDiff = -289f;
				arrS_CPDT[i].fYPosDepth = 15f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( 4, -40, 0 );
				break;
			case 7:
				arrS_CPDT[i].fXposMin = -200f;
				arrS_CPDT[i].fXposMax = 200f;
				arrS_CPDT[i].fXPosEatDiff = 32.8f;
				arrS_CPDT[i].fYPosEatDiff = 50.68f;
				arrS_CPDT[i].fYPosPivotDiff = -201f;
				arrS_CPDT[i].fYPosDepth = 45f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( 0, -17, 0 );
				break;
			case 8:
				arrS_CPDT[i].fXposMin = -200f;
				arrS_CPDT[i].fXposMax = 200f;
				arrS_CPDT[i].fXPosEatDiff = 34.12f;
				arrS_CPDT[i].fYPosEatDiff = 65.62f;
				arrS_CPDT[i].fYPosPivotDiff = -274f;
				arrS_CPDT[i].fYPosDepth = 54f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( 0, 11, 0 );
				break;
			case 9:
				arrS_CPDT[i].fXposMin = -200f;
				arrS_CPDT[i].fXposMax = 200f;
				arrS_CPDT[i].fXPosEatDiff = 4.22f;
				arrS_CPDT[i].fYPosEatDiff = 48.66f;
				arrS_CPDT[i].fYPosPivotDiff = -184f;
				arrS_CPDT[i].fYPosDepth = 80f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( 0, -15, 0 );
				break;
			case 10:
				arrS_CPDT[i].fXposMin = -197f;
				arrS_CPDT[i].fXposMax = 197f;
				arrS_CPDT[i].fXPosEatDiff = 41.47f;
				arrS_CPDT[i].fYPosEatDiff = 38.66f;
				arrS_CPDT[i].fYPosPivotDiff = -247f;
				arrS_CPDT[i].fYPosDepth = 57f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( -9, -14, 0 );
				break;
			case 11:
				arrS_CPDT[i].fXposMin = -219f;
				arrS_CPDT[i].fXposMax = 219f;
				arrS_CPDT[i].fXPosEatDiff = 46.2f;
				arrS_CPDT[i].fYPosEatDiff = 46.89f;
				arrS_CPDT[i].fYPosPivotDiff = -344f;
				arrS_CPDT[i].fYPosDepth = 93f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( 0, -21, 0 );
				break;
			case 12:
				arrS_CPDT[i].fXposMin = -206f;
				arrS_CPDT[i].fXposMax = 206f;
				arrS_CPDT[i].fXPosEatDiff = 100f;
				arrS_CPDT[i].fYPosEatDiff = 0f;
				arrS_CPDT[i].fYPosPivotDiff = -369f;
				arrS_CPDT[i].fYPosDepth = 169f;
				arrS_CPDT[i].v3LvUpPos = new Vector3( -10.5f, 27, 0 );
				break;
			}
			//キャラの移動制限範囲Yは各キャラ共通
			arrS_CPDT[i].fYposMin = goWallDown.transform.localPosition.y;
			arrS_CPDT[i].fYposMax = goWallTop.transform.localPosition.y;
		}
	}
}
