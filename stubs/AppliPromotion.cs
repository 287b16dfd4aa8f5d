// Stand-in for the AppliPromotion offer wall SDK (APUnityPluginSetting, APUnityPlugin): the settings
// are kept as given, and showing the wall prints a line with them; no wall is fetched.
using System.Collections.Generic;
using UnityEngine;

public class APUnityPluginSetting
{
	public const string iOSAppkey = "iOSAppkey";
	public const string AndroidAppKey = "AndroidAppKey";
	public const string onStatusArea = "onStatusArea";
	public const string orientation = "orientation";
	public const string isClose = "isClose";

	internal readonly Dictionary<string, object> dicParam = new Dictionary<string, object>();

	public void setParam(string key, object value)
	{
		dicParam[key] = value;
	}
}

public static class APUnityPlugin
{
	public static void ShowAppliPromotionWall(APUnityPluginSetting setting)
	{
		List<string> listParam = new List<string>();
		foreach (KeyValuePair<string, object> kv in setting.dicParam)
		{
			listParam.Add(kv.Key + "=" + kv.Value);
		}
		EngineHost.Print("AppliPromotion wall " + string.Join(" ", listParam));
	}
}
