// Stand-in for the AppLovin ads SDK (ad service, not rebuilt): an ad "plays" at once, and on the
// next frame the SDK's events are sent by name to the listener object, as the real SDK does.
using System;
using UnityEngine;

public static class AppLovin
{
	static string listener;

	public static void InitializeSdk() { }

	public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

	public static void PreloadInterstitial() { }

	public static bool HasPreloadedInterstitial(string placement = null) { return true; }

	public static void ShowInterstitial(string placement = null)
	{
		Console.WriteLine("[Ad] interstitial " + placement);
		SendLater("DISPLAYEDINTER", "HIDDENINTER");
	}

	public static void LoadRewardedInterstitial() { }

	public static bool IsIncentInterstitialReady(string placement = null) { return true; }

	public static void ShowRewardedInterstitial(string placement = null)
	{
		Console.WriteLine("[Ad] rewarded video " + placement);
		SendLater("DISPLAYEDREWARDED", "REWARDAPPROVEDINFO", "HIDDENREWARDED");
	}

	static void SendLater(params string[] events)
	{
		string name = listener;
		EngineLoop.Later(() =>
		{
			GameObject target = name != null ? GameObject.Find(name) : null;
			if (target == null)
			{
				Debug.LogWarning("SendMessage: object " + name + " not found!");
				return;
			}
			foreach (string ev in events)
				target.SendMessage("onAppLovinEventReceived", ev);
		});
	}
}
