// Stand-in for Unity Analytics (UnityEngine.Analytics and its Experimental standard events; the
// analytics service is not rebuilt): each event prints what would be sent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	/// <summary>
	/// Every event returns Ok and drops its optional arguments and eventData; Unity's events can
	/// also fail with results such as NotInitialized.
	/// </summary>
	public enum AnalyticsResult
	{
		Ok = 0,
	}
}

namespace UnityEngine.Analytics.Experimental
{
	public enum AcquisitionType
	{
		Soft = 0,
	}

	public enum AcquisitionSource
	{
		Earned = 2,
		Gift = 4,
	}

	public enum ShareType
	{
		Image = 2,
	}

	public static class AnalyticsEvent
	{
		public static AnalyticsResult CurrencyAcquired(string currencyType, AcquisitionType transactionContext, AcquisitionSource acquisitionSource, float amount, float balance, string itemId = null, string itemType = null, int level = 0, IDictionary<string, object> eventData = null)
		{
			return Print("CurrencyAcquired " + currencyType + " " + transactionContext + " " + acquisitionSource + " " + amount + " (balance " + balance + ")");
		}

		public static AnalyticsResult GameOver(string levelName = null, IDictionary<string, object> eventData = null) { return Print("GameOver"); }

		public static AnalyticsResult SocialShare(ShareType shareType, string socialNetwork = null, IDictionary<string, object> eventData = null)
		{
			return Print("SocialShare " + shareType);
		}

		static AnalyticsResult Print(string text)
		{
			Console.WriteLine("[Analytics] " + text);
			return AnalyticsResult.Ok;
		}
	}
}
