/*
 * Setting types for the ad managers: vertical and horizontal screen positions, the networks a
 * weighted interstitial may use, and the slot entries AdsManager holds, each pairing a banner or
 * icon object with its manager component.
 */
using UnityEngine;

/// <summary>
/// 広告の設定用の型
/// </summary>
public class AdDataType
{
	//表示位置（縦）
	public enum enumAdHPosProperty
	{
		TOP,
		BOTTOM,
	}

	//表示位置（横）
	public enum enumAdWPosProperty
	{
		LEFT,
		CENTER,
		RIGHT,
	}

	//重み付き間隔インタースのネットワーク
	public enum enumWIntersAndroid
	{
		imobile,
		Nend,
		Aid,
	}

	public enum enumWIntersIos
	{
	}

	//ウォールのネットワーク
	public enum enumWallAndroid
	{
	}

	public enum enumWallIos
	{
	}

	//バナー汎化
	[System.Serializable]
	public class AdBannerProperty
	{
		public GameObject goAdBanner;
		public AdsBannerManager gcAdBanner;
	}

	//アイコン汎化
	[System.Serializable]
	public class AdIconProperty
	{
		public GameObject goAdIcon;
		public AdsIconManager gcAdIcon;
	}
}
