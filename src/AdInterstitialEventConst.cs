/*
 * Maps interstitial ad event types to placement strings; Default and GameOver share the same
 * placement.
 */
using System.Collections.Generic;

public static class AdInterstitialEventConst
{
	public static readonly Dictionary<AdInterstitialEventType, string> placementData = new Dictionary<AdInterstitialEventType, string>
	{
		{
			AdInterstitialEventType.Default,
			"static"
		},
		{
			AdInterstitialEventType.GameOver,
			"static"
		},
		{
			AdInterstitialEventType.Chatbot,
			"chatbot"
		}
	};

	public static string PlacementForType(AdInterstitialEventType type)
	{
		// Throws KeyNotFoundException for any type missing from placementData.
		return placementData[type];
	}
}
