/*
 * Maps rewarded video ad event types to placement strings through one lookup table and a lookup
 * method.
 */
using System.Collections.Generic;

public static class AdVideoEventConst
{
	/// <summary>
	/// Each of the eleven entries maps to the same placement, so every listed type resolves to one
	/// value.
	/// </summary>
	public static readonly Dictionary<AdVideoEventType, string> placementData = new Dictionary<AdVideoEventType, string>
	{
		{
			AdVideoEventType.Default,
			"rewarded"
		},
		{
			AdVideoEventType.StartBigger,
			"rewarded"
		},
		{
			AdVideoEventType.DailyTime,
			"rewarded"
		},
		{
			AdVideoEventType.DailyDouble,
			"rewarded"
		},
		{
			AdVideoEventType.EndDouble,
			"rewarded"
		},
		{
			AdVideoEventType.MissionDouble,
			"rewarded"
		},
		{
			AdVideoEventType.EndContinue,
			"rewarded"
		},
		{
			AdVideoEventType.BoxExpedite,
			"rewarded"
		},
		{
			AdVideoEventType.BoxReopen,
			"rewarded"
		},
		{
			AdVideoEventType.MissionExpedite,
			"rewarded"
		},
		{
			AdVideoEventType.FreeGems,
			"rewarded"
		}
	};

	public static string PlacementForType(AdVideoEventType type)
	{
		// Unlisted types throw KeyNotFoundException.
		return placementData[type];
	}
}
