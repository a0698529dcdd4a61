// Stand-in for the Chartboost ad plugin: no ad service is reached here. The events are plain
// static delegate fields, so that a host raises them in the SDK's place.
using System;
using UnityEngine;

public class ChartboostAdAgent
{
	// More Apps
	public static Action<string> OnReceiveAdMoreApps;
	public static Action<string, string> OnFailedToReceiveAdMoreApps;
	public static Action<string> OnPresentScreenMoreApps;
	public static Action<string> OnDismissScreenMoreApps;
	public static Action<string> OnAdMoreAppsClicked;

	// Interstitial
	public static Action<string> OnReceiveAdInterstitial;
	public static Action<string, string> OnFailedToReceiveAdInterstitial;
	public static Action<string> OnPresentScreenInterstitial;
	public static Action<string> OnDismissScreenInterstitial;
	public static Action<string> OnAdInterstitialClicked;

	// RewardedVideo
	public static Action<string> OnReceiveAdRewardedVideo;
	public static Action<string, string> OnFailedToReceiveAdRewardedVideo;
	public static Action<string> OnPresentScreenRewardedVideo;
	public static Action<string> OnDismissScreenRewardedVideo;
	public static Action<string, int> OnAdRewardedVideoCompleted;
	public static Action<string> OnAdRewardedVideoClicked;

	/// <summary>
	/// The first call sets the flag; a later one destroys that duplicate game object, so that only
	/// one stays. The stand-in leaves the other objects be.
	/// </summary>
	public static void RetainGameObject (ref bool instanceFound, GameObject gameObject, GameObject[] otherGameObjects)
	{
		if (instanceFound)
			UnityEngine.Object.Destroy (gameObject);
		instanceFound = true;
	}
}

public class ChartboostAd
{
	private static ChartboostAd instance;

	/// <summary>
	/// The plugin's singleton, made on the first call.
	/// </summary>
	public static ChartboostAd Instance ()
	{
		if (instance == null)
			instance = new ChartboostAd ();
		return instance;
	}
}
