/*
 * Keeps the player's saved progress in PlayerPrefs and mirrors part of it in public fields for
 * other scripts. Get methods read one key, falling back to a default when the key is absent, into
 * a field or a return value. Set methods write the key, update the matching field where there is
 * one, and call PlayerPrefs.Save at once. Several adders add to the cached field rather than the
 * stored value, so the matching get method should run first. deleteAllPP wipes every key, while
 * setPPResetGameData rewrites a fixed list and keeps money, items, audio and review.
 */
using UnityEngine;

public class PPMng : MonoBehaviour
{ 
	private AppMng gcApp;
	//Audio設定情報
	public int iAudioSetting;
	//レビュー情報
	public int iReview;
	//OP状態
	[HideInInspector]
	public int iOpeningState;
	//初期状態で持ってるアイテム数
	[HideInInspector]
	public int iHaveItem;
	//初期状態で持ってる金額
	[HideInInspector]
	public int iHaveMoney;
	//次レベルに必要な初期経験値
	[HideInInspector]
	public int iNowExp;
	//初期状態のゲームのレベル
	[HideInInspector]
	public int iNowlv = 1;
	//現金の加算値
	[HideInInspector]
	public int iAddMoney = 2;
	[HideInInspector]
	public string strEndingState = string.Empty;

	//やり直しボタンタップ時は、初期化処理を行う
	public void deleteAllPP()
	{
		// Removes every key, including the audio and review settings that setPPResetGameData
		// keeps. The cached fields are not touched here.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
	}

	//今のレベルを取得
	public void getPPNowLv()
	{
		//Save済みの現状の最大ゲーム数を取得し、1加算してプレイするゲームの数を取得
		//最大ゲーム数は1未満にならないようにセーフチェック
		iNowlv = PlayerPrefs.GetInt( "NowLv", 1 );
		// Clamps a stored zero or negative level to 1, so getNextLvExp in GamePropertyMng never
		// sees a level below 1 from here.
		if( iNowlv <= 0 )
		{
			iNowlv = 1;
		}
	}
	//レベルが上がったら、そのレベルのデータを格納するように
	public void setPPNowLv( int iLv )
	{
		// Only raises the level: with iNowlv at 5, setPPNowLv(3) and setPPNowLv(5) write nothing.
		// The comparison uses the cached field, which stays 1 until getPPNowLv loads the saved
		// value.
		if( iNowlv < iLv )
		{
			iNowlv = iLv;
			PlayerPrefs.SetInt( "NowLv", iLv );
			PlayerPrefs.Save();
		}
	}

	//OP状態を取得
	public void getPPOpeningState()
	{
		iOpeningState = PlayerPrefs.GetInt( "Opening", 0 );
	}
	//チュートリアル完了
	public void setPPOpeningState()
	{
		PlayerPrefs.SetInt( "Opening", 1 );
		iOpeningState = 1;
		PlayerPrefs.Save();

	}

	//初期状態のアイテムを取得
	public void getPPHaveItem()
	{
		iHaveItem = PlayerPrefs.GetInt( "Item", 0 );
	}
	//初期状態のアイテムをSave
	public void setPPHaveItem( int iItem )
	{
		PlayerPrefs.SetInt( "Item", iItem );
		iHaveItem = iItem;
		PlayerPrefs.Save();
	}

	//初期状態の所持金を取得
	public void getPPHaveMoney()
	{
		iHaveMoney = PlayerPrefs.GetInt( "Money", 999999999 );
	}
	//初期状態の所持金をSave
	public void setPPHaveMoney( int iMoney )
	{
		PlayerPrefs.SetInt( "Money", iMoney );
		iHaveMoney = iMoney;
		PlayerPrefs.Save();
	}

	//所持金を加算してSave( クリアするごとに2円だけ加算 )
	public void setPPAddMoney()
	{
		// Adds to the cached iHaveMoney, not the stored key: with iHaveMoney at 10 and iAddMoney
		// at 2, both the key and the field become 12.
		PlayerPrefs.SetInt( "Money", iHaveMoney + iAddMoney );
		iHaveMoney = iHaveMoney + iAddMoney;
		PlayerPrefs.Save();
	}

	//所持金を加算してSave( 加算金額引数 )
	public void setPPAddMoneyPlus( int iPlus )
	{
		PlayerPrefs.SetInt( "Money", iHaveMoney + iPlus );
		iHaveMoney = iHaveMoney + iPlus;
		PlayerPrefs.Save();
	}

	//ツイートlv取得
	public int getTwitterLv()
	{
		// No field caches this value, so every call reads PlayerPrefs, returning 0 when nothing
		// has been saved.
		return PlayerPrefs.GetInt( "TwitterLv", 0 );
	}
	//ツイートlv Save
	public void setTwitterLv( int iLv )
	{
		PlayerPrefs.SetInt( "TwitterLv", iLv );
		PlayerPrefs.Save();
	}
	//ライン送信lv取得
	public int getLineLv()
	{
		return PlayerPrefs.GetInt( "LineLv", 0 );
	}
	//ライン送信lv Save
	public void setLineLv( int iLv )
	{
		PlayerPrefs.SetInt( "LineLv", iLv );
		PlayerPrefs.Save();
	}

	//初期状態の経験値を取得
	public void getPPExp()
	{
		iNowExp = PlayerPrefs.GetInt( "Exp", 0 );
	}
	//Expをリセット
	public void setPPExp( int iExp )
	{
		PlayerPrefs.SetInt( "Exp", iExp );
		PlayerPrefs.Save();
		getPPExp();
	}
	//初期状態の経験値をSave
	//レベルアップしたら、余りの経験値を再度格納する
	public void setPPAddExp( int iExp )
	{
		// Adds to the cached iNowExp and then reloads it: with iNowExp at 50, setPPAddExp(30)
		// saves 80. A negative argument subtracts.
		PlayerPrefs.SetInt( "Exp", (iNowExp + iExp ) );
		PlayerPrefs.Save();
		getPPExp();
	}

	//カレンダー( 前回食材生成した日時を格納 )
	public string getPPELastFoorAppearTime()
	{
		// Returns null when the key was never saved, so callers must handle null.
		return PlayerPrefs.GetString( "LastFoorAppearTime", null );
	}

	//カレンダー( 前回食材生成した日時をSave )
	public void setPPLastFoorAppearTime( string strTick )
	{
		PlayerPrefs.SetString( "LastFoorAppearTime", strTick );
		PlayerPrefs.Save();
	}

	//その日一日に出現した食材出現回数を取得
	public int getPPFoodAppearNum( int iFoodType )
	{
		// The key is Food followed by the type number, so type 2 uses Food2. setPPResetGameData
		// clears only types 1 to 3.
		return PlayerPrefs.GetInt( "Food" +  iFoodType.ToString(), 0 );
	}

	//その日一日に出現した食材出現数を+1加算する( 新しい日を迎えた際に0クリアされて1加算される想定 )
	public void setPPAddFoodAppearNum( int iFoodType )
	{
		// Reads the stored count, adds one and writes it back; no field caches it, so each call
		// sees the value the previous call saved.
		PlayerPrefs.SetInt( "Food" +  iFoodType.ToString(), ( getPPFoodAppearNum(iFoodType) + 1 ) );
		PlayerPrefs.Save();
	}

	//その日一日に出現した食材出現数を-1加算する（ゲーム演出の為 )
	public void setPPDelFoodAppearNum( int iFoodType )
	{
		PlayerPrefs.SetInt( "Food" +  iFoodType.ToString(), ( getPPFoodAppearNum(iFoodType) - 1 ) );
		PlayerPrefs.Save();
	}

	//その日一日に出現した食材出現数を0クリア
	public void setPPInitFoodAppearNum( int iFoodType )
	{
		PlayerPrefs.SetInt( "Food" +  iFoodType.ToString(), 0 );
		PlayerPrefs.Save();
	}

	//アイテムの使用効果時間
	public float getPPItemRestTime()
	{
		return PlayerPrefs.GetFloat( "ItemRestTime", 0.0f );
	}
	//アイテムの使用効果時間Save
	public void setPPItemRestTime( float fItemRestTime )
	{
		PlayerPrefs.SetFloat( "ItemRestTime", fItemRestTime );
		PlayerPrefs.Save();
	}

	//Audio設定情報取得
	public void getPPAudioSetting()
	{
		iAudioSetting = PlayerPrefs.GetInt( "Audio", 1 );
	}
	//ON OFF
	public void setPPAudioSetting( int iSetting )
	{
		PlayerPrefs.SetInt( "Audio", iSetting );
		iAudioSetting = iSetting;
		PlayerPrefs.Save();
	}

	//エンディングの状態
	public void getPPEndingState()
	{
		// With no default given, a missing key returns an empty string, the same value that
		// setPPResetGameData writes.
		strEndingState = PlayerPrefs.GetString( "EndingState" );
	}
	//エンディングの状態
	public void setPPEndingState( string strState )
	{
		PlayerPrefs.SetString( "EndingState", strState );
		strEndingState = strState;
		PlayerPrefs.Save();
	}

	//ゲームをリセットする
	public void setPPResetGameData()
	{
		//今のレベル
		PlayerPrefs.SetInt( "NowLv", 1 );
		//OP状態
		PlayerPrefs.SetInt( "Opening", 0 );
		//初期状態の経験値をSave
		PlayerPrefs.SetInt( "Exp", 0 );
		//アイテムの使用効果時間Save
		PlayerPrefs.SetFloat( "ItemRestTime", 0.0f );
		//その日一日に出現した食材出現数を0クリア
		PlayerPrefs.SetInt( "Food1", 0 );
		//その日一日に出現した食材出現数を0クリア
		PlayerPrefs.SetInt( "Food2", 0 );
		//その日一日に出現した食材出現数を0クリア
		PlayerPrefs.SetInt( "Food3", 0 );
		//エンディングの状態を0クリア
		PlayerPrefs.SetString( "EndingState", string.Empty );
		//ツイートの状態を0クリア
		PlayerPrefs.SetInt( "TwitterLv", 0 );
		//LINE送信状態を0クリア
		PlayerPrefs.SetInt( "LineLv", 0 );
		PlayerPrefs.Save();

		// Refreshes only the level, opening and experience fields; money, item, audio and review
		// keys and fields are left as they were.
		iNowlv = 1;
		iOpeningState = 0;
		iNowExp = 0;
	}

	//レビュー状態
	public void getPPReview()
	{
		iReview = PlayerPrefs.GetInt( "Review", 0 );
	}
	//レビュー済み
	public void setPPeview()
	{
		PlayerPrefs.SetInt( "Review", 1 );
		iReview = 1;
		PlayerPrefs.Save();
	}
}
