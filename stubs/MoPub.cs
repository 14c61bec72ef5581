// Stand-in for the MoPub ads plug-in: logs the app-open report; the host can raise a failed
// interstitial load through MoPubManager.onInterstitialFailed.
using System;
using UnityEngine;

public static class MoPubAndroid
{
	public static void reportApplicationOpen()
	{
		Debug.Log("MoPubAndroid: reportApplicationOpen");
	}
}

public static class MoPubManager
{
	public static event Action onInterstitialFailedEvent;

	// Called by the host as a failed interstitial ad load would.
	public static void onInterstitialFailed()
	{
		Debug.Log("MoPubManager: onInterstitialFailed");
		if (onInterstitialFailedEvent != null)
			onInterstitialFailedEvent();
	}
}
