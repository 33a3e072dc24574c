// Stand-in for the AMoAd (AppliPromotion) SDK utility: logs the SDK start.
using UnityEngine;

public static class APUnityPluginUtility
{
	public static void AMoAdSDKInit()
	{
		Debug.Log("AMoAd: SDK init");
	}
}
