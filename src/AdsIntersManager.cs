/*
 * Chooses and shows full-screen ads from the Adfuri, IM, Nend and Aid networks on one object that
 * survives scene loads. AwakeInters must run before any show call: it finds the AdsManager, sets
 * up each network whose settings are present, zeroes the weight of any network whose settings are
 * missing, and sums the weights. setShowIntersDispersion draws a network at random by its
 * remaining weight, and Update also calls it on Home, Escape or Menu. setShowIntersWTimeLag
 * instead shows the configured Android networks in a fixed order after delays. bIntersShow is
 * shared by every path: it is set when a show is queued and cleared by the coroutine once the show
 * call returns.
 */
using UnityEngine;
using System;
using System.Collections;


public class AdsIntersManager : MonoBehaviour
{
	private AdsManager		gcAdsMng;
	private GameObject		goTmp;
	
	//広告インタースを表示するかどうか
	public bool				bIntersShow;

	//一定間隔表示
	public bool				bUseUnitInters = true;
	public float			fUnitInterVal;

	//重み付き間隔表示
	public bool				bUseWInters = true;
	public int				iWIntersViewNum;
	public int				iWViewRate;
	public float			fWInterVal1;			//次の広告を取得する間隔
	public float			fWInterVal2;			//再度最初のネットワークの広告を表示する間隔

	//IM
	public string			strIntersImSpotIdCommon;


	//Nend
	public GameObject		goNendInters;
	public NendAdInterstitial	gcNendAdInters;

	//重み付き間隔インタース用レート
	//Adfuri
	public int				iUnitIntersAdfuriRate;
	//IM
	public int				iUnitIntersImRate;
	//Nend
	public int				iUnitIntersNendRate;
	//Aid
	public int				iUnitIntersAidRate;	

	//重みの総数
	public int				iUnitIntersTotalRate;		

	//既に表示したインタースの数
	//アドふり
	public int				iUnitIntersAdfuriViewNum;
	//IM
	public int				iUnitIntersImViewNum;
	//Nend
	public int				iUnitIntersNendViewNum;
	//アイディア
	public int				iUnitIntersAidViewNum;

	//初回読み込み時に次にどのネットワークを表示するのか
	public AdDataType.enumWIntersAndroid		WIntersAdNetworkAndroid1;
	public AdDataType.enumWIntersAndroid		WIntersAdNetworkAndroid2;
	public AdDataType.enumWIntersIos			WIntersAdNetworkIos1;
	public AdDataType.enumWIntersIos			WIntersAdNetworkIos2;

	//IM
	public string			strIntersImSpotIdAndroid;
	public string			strIntersImSpotIdIos;
	
	//Nend
	//各OS用
	public string			strIntersNendApiKeyAndroid;
	public string			strIntersNendSpotIdAndroid;
	public string			strIntersNendApiKeyIos;
	public string			strIntersNendSpotIdIos;
	//Common
	public string			strIntersNendApiKeyCommon;
	public string			strIntersNendSpotIdCommon;

	//アイディア
	public GameObject		goAid;
	//各OS用ID
	public string			strAidIdAndroid;
	public string			strAidIdIos;
	
	public void AwakeInters()
	{
		DontDestroyOnLoad(gameObject);
		// FindGameObjectWithTag returns null when nothing carries the tag, so an object tagged
		// AdsManager with an AdsManager component must already exist, or this line throws.
		gcAdsMng = GameObject.FindGameObjectWithTag("AdsManager").gameObject.GetComponent<AdsManager>();

		//アドふり
		iUnitIntersAdfuriRate = 0;

		//全ネットワーク共通で使うID・キーセット
		//Android
		strIntersImSpotIdCommon		= strIntersImSpotIdAndroid;
		// The Common fields take the Android values, and every show method below reads only the
		// Common fields.
		strIntersNendApiKeyCommon	= strIntersNendApiKeyAndroid;
		strIntersNendSpotIdCommon	= strIntersNendSpotIdAndroid;
		
		//NendInterstitial用プレハブ取得
		if(goNendInters != null && strIntersNendApiKeyCommon != string.Empty && strIntersNendSpotIdCommon != string.Empty)
		{
			goTmp = Instantiate(goNendInters) as GameObject;
			goTmp.name	= "NendAdInterstitial";
			gcNendAdInters = goTmp.GetComponent<NendAdInterstitial>();
			// Load runs once here with the Common key and spot; scShowNendInters later shows with
			// the same spot ID.
			gcNendAdInters.Load( strIntersNendApiKeyCommon, strIntersNendSpotIdCommon);
		}
		else{
			//プレハブがなかった場合はつかわない
			iUnitIntersNendRate = 0;
		}

		
		//IM取得
		if(0 < gcAdsMng.strImPublisherId.Length
			&& 0 < gcAdsMng.strImMediaIdCommon.Length
			&& 0 < strIntersImSpotIdCommon.Length)
		{
			IMobileSdkAdsUnityPlugin.registerFullScreen(
				gcAdsMng.strImPublisherId,
				gcAdsMng.strImMediaIdCommon,
				strIntersImSpotIdCommon);
			// The spot is registered and started here so that IMobileSdkAdsUnityPlugin.show can
			// use the same spot ID later.
			IMobileSdkAdsUnityPlugin.start(strIntersImSpotIdCommon);
		}else{
			//IMの情報がなかった場合は使わない
			iUnitIntersImRate = 0;
		}

		//アイディア
		if(goAid != null)
		{
			// AidID is set on the prefab's component before Instantiate, so the clone carries the
			// Android ID.
			AidManager aidMng = goAid.GetComponent<AidManager>();
			//Android対応IDをAidIDに登録
			aidMng.AidID = strAidIdAndroid;
			goTmp = Instantiate(goAid) as GameObject;
			goTmp.name	= "AidManager";
		}else{
			//アイディアの情報がなかった場合は使わない
			iUnitIntersAidRate = 0;
		}

		//重みの値を全て足して総数を出す
		iUnitIntersTotalRate = iUnitIntersAdfuriRate + iUnitIntersNendRate + iUnitIntersImRate + iUnitIntersAidRate;
		//総数が1未満ならインタース表示しない
		if(iUnitIntersTotalRate < 1)
		{
			// With no weight left, setShowIntersDispersion never shows anything, including on the
			// key presses seen in Update.
			bUseUnitInters = false;
		}
		if(bUseWInters && iWViewRate < 1)
		{
			// This keeps the rate at 1 or more so the cycle counter in scShowIntersWTimeLag can
			// reach it.
			iWViewRate = 1;
		}
		goTmp = null;
	}

	void Update()
	{
		//インタース表示させていなくてホーム・バック・メニューキーが押されていた場合はインタース表示
		if(!bIntersShow)
		{
			// GetKey stays true on every frame the key is held, so only the bIntersShow check
			// keeps a held key from queuing an ad each frame.
			if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape) || Input.GetKey(KeyCode.Menu))
			{
				setShowIntersDispersion();
			}
		}
	}
	//アドふり表示処理
	public void	setShowAdfuriInters(float fInterVal = 0.0f)
	{
		bIntersShow = true;
		// The coroutine is started by its name as a string, so renaming scShowAdfuriInters would
		// make this call fail only at runtime.
		StartCoroutine("scShowAdfuriInters", fInterVal);
	}

	IEnumerator scShowAdfuriInters(float fInterVal)
	{
		yield return new WaitForSeconds(fInterVal);
		// The flag is cleared as soon as the show call returns, not when the ad is closed.
		AdfurikunUtility.instance.showIntersAd(AdfurikunUtility.instance.gameObject, 0);

		//表示完了フラグセット
		bIntersShow = false;
	}
	
	//Nend表示処理
	public void	setShowNendInters(float fInterVal = 0.0f)
	{
		bIntersShow = true;
		StartCoroutine("scShowNendInters", fInterVal);
	}

	IEnumerator scShowNendInters(float fInterVal)
	{
		yield return new WaitForSeconds(fInterVal);
		// If the Nend prefab or keys were missing, nothing is shown, but the flag is still cleared
		// below.
		if(gcNendAdInters != null){
			gcNendAdInters.Show(strIntersNendSpotIdCommon);
		}
		
		//表示完了フラグセット
		bIntersShow = false;
	}

	//IM表示処理
	public void	setShowImInters(float fInterVal = 0.0f)
	{
		bIntersShow = true;
		StartCoroutine("scShowImInters", fInterVal);
	}

	IEnumerator scShowImInters(float fInterVal)
	{
		yield return new WaitForSeconds(fInterVal);
		IMobileSdkAdsUnityPlugin.show(strIntersImSpotIdCommon);

		//表示完了フラグセット
		bIntersShow = false;
	}

	//アイディア表示処理
	public void	setShowAidInters(float fInterVal = 0.0f)
	{
		bIntersShow = true;
		StartCoroutine("scShowAidInters", fInterVal);
	}

	IEnumerator scShowAidInters(float fInterVal)
	{
		yield return new WaitForSeconds(fInterVal);
		Aid.showDialog();

		//表示完了フラグセット
		bIntersShow = false;
	}

	//一定間隔インタース表示処理
	public void	setShowIntersDispersion()
	{
		//bIntersShow	->	Update関数でインタース表示判定してるのでここで判定ようのbool変数
		if(bUseUnitInters && !bIntersShow)
		{
			// Each view count uses up one unit of that network's weight, so the remaining weights
			// add up to iWTotal.
			bIntersShow = true;

			//最大表示数判定用変数(表示する度に総数から表示した広告の数を引いていく)
			int	iWTotal = (
				iUnitIntersTotalRate - 
				(iUnitIntersAdfuriViewNum + iUnitIntersNendViewNum +iUnitIntersImViewNum + iUnitIntersAidViewNum)
				);

			//0までなったら
			if(iWTotal <= 0){
				//各広告の表示数が規定回数になったので、初期化する
				iUnitIntersAdfuriViewNum = 0;
				// Once every weight is used up, all counts return to zero and the next draw uses
				// the full weights again.
				iUnitIntersNendViewNum = 0;
				iUnitIntersImViewNum = 0;
				iUnitIntersAidViewNum = 0;
				//再度総数を最大表示数判定用変数に代入
				iWTotal = iUnitIntersTotalRate;
			}

			//総数のレンジ内でランダムで数値出す
			//int型の場合は最大値を含まないので1~iWTotalまで
			int iRandomSeed = UnityEngine.Random.Range(1, iWTotal+1);

			//アドふり分
			//ランダムで出てきた数値が1~アドふりの残り重み以下だったらアドふり表示
			if( iRandomSeed <= iUnitIntersAdfuriRate - iUnitIntersAdfuriViewNum)
			{
				// AwakeInters sets the Adfuri weight to 0. With IM 2, Nend 1 and Aid 1 (total 4),
				// a roll of 1 or 2 picks IM, 3 picks Nend and 4 picks Aid. After IM is shown once,
				// the roll is 1 to 3, and 1 picks IM, 2 picks Nend and 3 picks Aid.
				iUnitIntersAdfuriViewNum++;
				setShowAdfuriInters(fUnitInterVal);
			}
			//アドふり+IMの残り重み以下だったらIM表示
			else if( (iRandomSeed) <=
				(iUnitIntersAdfuriRate - iUnitIntersAdfuriViewNum)
				+
				(iUnitIntersImRate - iUnitIntersImViewNum)
				)
			{
				iUnitIntersImViewNum++;
				setShowImInters(fUnitInterVal);
			}
			//アドふり+IM+Nendの残り重み以下だったらNend表示
			else if( (iRandomSeed) <=
				(iUnitIntersAdfuriRate - iUnitIntersAdfuriViewNum)
				+
				(iUnitIntersImRate - iUnitIntersImViewNum)
				+
				(iUnitIntersNendRate - iUnitIntersNendViewNum)
				)
			{
				iUnitIntersNendViewNum++;
				setShowNendInters(fUnitInterVal);
			}
			//それ以外はアイディア表示
			//変数iRandomSeedの最大数がiWTotalになる
			else if(iRandomSeed <= iWTotal)
			{
				iUnitIntersAidViewNum++;
				setShowAidInters(fUnitInterVal);

			}
			else{
				//万が一当てはまらなかったら表示処理を通過しないことにする
				//当てはまらない状況が続くならちゃんと設定を確認すべし

				//表示完了フラグセット
				bIntersShow = false;
			}
		}
	}
	
	//重み付き表示
	public void	setShowIntersWTimeLag()
	{
		if(bUseWInters)
		{
			bIntersShow = true;
			StartCoroutine("scShowIntersWTimeLag");
		}
	}

	IEnumerator scShowIntersWTimeLag()
	{
		// The counter cycles from 1 to iWViewRate. With a rate of 3, calls give 1, 2, 3, and the
		// third call also shows the second network and resets the counter to 0. If the rate is
		// lowered below the counter, the counter restarts at 1.
		iWIntersViewNum++;
		if(iWViewRate < iWIntersViewNum)
		{
			iWIntersViewNum = 1;
		}
		
		//デバッグ用
		gcAdsMng.strImIconTest = "Num " + iWIntersViewNum;

		// Only the Android network choices are read here. The iOS choices are not used in this
		// class.
		yield return new WaitForSeconds(fWInterVal1);
		
		//最初の広告表示
		if(WIntersAdNetworkAndroid1 == AdDataType.enumWIntersAndroid.imobile)
		{
			// The markers added to strImIconTest are the text that AdsLook prints under its icon
			// section.
			gcAdsMng.strImIconTest += ":IM1:";
			setShowImInters(0.0f);
		}
		else if(WIntersAdNetworkAndroid1 == AdDataType.enumWIntersAndroid.Nend)
		{
			gcAdsMng.strImIconTest += ":Nend1:";
			setShowNendInters(0.0f);
		}
		else if(WIntersAdNetworkAndroid1 == AdDataType.enumWIntersAndroid.Aid)
		{
			gcAdsMng.strImIconTest += ":Aid1:";
			setShowAidInters(0.0f);
		}
		
		// The inner show coroutine clears bIntersShow after its own zero-second wait, so during
		// the fWInterVal2 wait the flag can already be false.
		if(iWIntersViewNum == iWViewRate)
		{
			yield return new WaitForSeconds(fWInterVal2);
			//最初の広告が表示されたら2度目の表示
			if(WIntersAdNetworkAndroid2 == AdDataType.enumWIntersAndroid.imobile)
			{
				gcAdsMng.strImIconTest += ":IM2:";
				setShowImInters(0.0f);
			}
			else if(WIntersAdNetworkAndroid2 == AdDataType.enumWIntersAndroid.Nend)
			{
				gcAdsMng.strImIconTest += ":Nend2:";
				setShowNendInters(0.0f);
			}
			else if(WIntersAdNetworkAndroid2 == AdDataType.enumWIntersAndroid.Aid)
			{
				gcAdsMng.strImIconTest += ":Aid2:";
				setShowAidInters(0.0f);
			}
			//表示回数を初期化
			iWIntersViewNum = 0;
		}
		//表示完了フラグセット
		bIntersShow = false;
	}

	// アドクロップス実装
	public void setShowIntersAdcrops()
	{
	}
}
