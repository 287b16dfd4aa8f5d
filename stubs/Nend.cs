// Stand-in for the nend ad SDK's Unity plug-in (NendAdBanner, NendAdIcon, NendAdInterstitial and the
// settings types under NendAd). No ad is fetched: the settings are kept as set, and each Show and
// Hide prints a line.
using System;
using UnityEngine;

public static class NendAd
{
	public enum BannerSize
	{
		SIZE_320x50,
	}

	public enum Orientation
	{
		LANDSCAPE,
	}

	public enum Gravity
	{
		LEFT,
		TOP,
		RIGHT,
		BOTTOM,
		CENTER_HORIZONTAL,
	}

	[Serializable]
	public class Account
	{
		public AccountEntry android = new AccountEntry();
		public AccountEntry iOS = new AccountEntry();
	}

	[Serializable]
	public class AccountEntry
	{
		public string apiKey = "";
		public int spotID;
	}

	[Serializable]
	public class Margin
	{
		public float left;
		public float top;
		public float right;
		public float bottom;
	}

	[Serializable]
	public class Icon
	{
		public int size;
		public bool spaceEnabled;
		public bool titleVisible;
		public string titleColor = "";
		public Gravity[] gravity = new Gravity[0];
		public Margin margin = new Margin();
	}
}

public class NendAdBanner : MonoBehaviour
{
	public NendAd.Account account = new NendAd.Account();
	public NendAd.BannerSize size;
	public bool automaticDisplay;
	public bool outputLog;
	public NendAd.Gravity[] gravity = new NendAd.Gravity[0];
	public NendAd.Margin margin = new NendAd.Margin();

	public void Show()
	{
		EngineHost.Print("nend banner Show spot " + account.android.spotID);
	}

	public void Hide()
	{
		EngineHost.Print("nend banner Hide spot " + account.android.spotID);
	}
}

public class NendAdIcon : MonoBehaviour
{
	public NendAd.Account account = new NendAd.Account();
	public NendAd.Orientation orientation;
	public bool automaticDisplay;
	public bool outputLog;
	public NendAd.Gravity[] gravity = new NendAd.Gravity[0];
	public NendAd.Margin margin = new NendAd.Margin();
	public NendAd.Icon[] icon = new NendAd.Icon[0];

	public void Show()
	{
		EngineHost.Print("nend icon Show spot " + account.android.spotID + " icons " + icon.Length);
	}

	public void Hide()
	{
		EngineHost.Print("nend icon Hide spot " + account.android.spotID);
	}
}

public class NendAdInterstitial : MonoBehaviour
{
	/// <summary>
	/// Both arguments are ignored in this stub. In the nend plug-in, Load starts loading an
	/// interstitial for that key and spot.
	/// </summary>
	public void Load(string apiKey, string spotId)
	{
	}

	public void Show(string spotId)
	{
		EngineHost.Print("nend interstitial Show spot " + spotId);
	}
}
