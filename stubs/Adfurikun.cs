// Stand-in for the Adfurikun ad SDK's AdfurikunUtility: its Awake makes it the instance, and each
// banner or interstitial call prints a line; no ad is fetched.
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public static AdfurikunUtility instance;

	void Awake()
	{
		instance = this;
	}

	public void showBannerAd(int index)
	{
		EngineHost.Print("Adfurikun showBannerAd " + index);
	}

	public void hideBannerAd(int index)
	{
		EngineHost.Print("Adfurikun hideBannerAd " + index);
	}

	public void showIntersAd(GameObject receiver, int index)
	{
		EngineHost.Print("Adfurikun showIntersAd " + index);
	}
}
