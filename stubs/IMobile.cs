// Stand-in for the i-mobile ad SDK's Unity plug-in (IMobileSdkAdsUnityPlugin, IMobileIconParams).
// No ad is fetched: start(spot) and show post imobileSdkAdsSpotDidReady and imobileSdkAdsSpotDidShow
// to the observers on the next frame, as the native SDK posts them; an inline show returns a new
// control id, and each show and setVisibility prints a line.
using System.Collections.Generic;
using UnityEngine;

public class IMobileIconParams
{
	public int iconSize;
	public int iconNumber;
	public bool iconTitleEnable;
}

public static class IMobileSdkAdsUnityPlugin
{
	public enum AdType
	{
		BANNER,
		ICON,
	}

	public enum AdAlignPosition
	{
		LEFT,
		CENTER,
		RIGHT,
	}

	public enum AdValignPosition
	{
		TOP,
		BOTTOM,
	}

	static readonly List<string> listObserver = new List<string>();
	static int iLastCtrlId;

	public static void addObserver(string gameObjectName)
	{
		if (!listObserver.Contains(gameObjectName))
		{
			listObserver.Add(gameObjectName);
		}
	}

	public static void registerInline(string publisherId, string mediaId, string spotId)
	{
	}

	public static void registerFullScreen(string publisherId, string mediaId, string spotId)
	{
	}

	public static void start(string spotId)
	{
		Notify("imobileSdkAdsSpotDidReady", spotId);
	}

	public static int show(string spotId, AdType adType, int left, int top)
	{
		return ShowInline(spotId, adType, "left " + left + " top " + top);
	}

	public static int show(string spotId, AdType adType, AdAlignPosition alignPosition, AdValignPosition valignPosition)
	{
		return ShowInline(spotId, adType, alignPosition + " " + valignPosition);
	}

	public static int show(string spotId, AdType adType, AdAlignPosition alignPosition, AdValignPosition valignPosition, IMobileIconParams iconParams)
	{
		return ShowInline(spotId, adType, alignPosition + " " + valignPosition + " icons " + iconParams.iconNumber + " size " + iconParams.iconSize);
	}

	// Full screen: an interstitial or a wall.
	public static void show(string spotId)
	{
		EngineHost.Print("i-mobile full screen show spot " + spotId);
		Notify("imobileSdkAdsSpotDidShow", spotId);
	}

	public static void setVisibility(int adViewId, bool visible)
	{
		EngineHost.Print("i-mobile setVisibility id " + adViewId + " " + visible);
	}

	static int ShowInline(string spotId, AdType adType, string strPosition)
	{
		iLastCtrlId++;
		EngineHost.Print("i-mobile " + adType + " show spot " + spotId + " at " + strPosition + " id " + iLastCtrlId);
		Notify("imobileSdkAdsSpotDidShow", spotId);
		return iLastCtrlId;
	}

	static void Notify(string strMessage, string spotId)
	{
		EngineHost.Post(() =>
		{
			foreach (string strName in listObserver.ToArray())
			{
				GameObject go = GameObject.Find(strName);
				if (go != null)
				{
					go.SendMessage(strMessage, spotId);
				}
			}
		});
	}
}
