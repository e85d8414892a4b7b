// A stand-in for the ad networks (AdMob, Heyzap, Unity Ads), which cannot be had here: no ad
// shows; each request writes one line to the log naming its network.
using UnityEngine;

public static class Admanager
{
	public static void ShowAdmobFull()
	{
		Debug.Log("Admanager: AdMob full-screen ad requested");
	}

	public static void showHZpInterstitial()
	{
		Debug.Log("Admanager: Heyzap interstitial requested");
	}

	public static void showUnityAds()
	{
		Debug.Log("Admanager: Unity Ads ad requested");
	}
}
