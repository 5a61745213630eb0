using System.Collections.Generic;

/// <summary>
/// Analytics events. The analytics services are not rebuilt: each event is printed through
/// CustomDebug.
/// </summary>
public static class AnalyticsManager
{
	public static void LogEvent(string eventName)
	{
		CustomDebug.Log("[Analytics] " + eventName);
	}

	public static void LogEvent(string eventName, Dictionary<string, string> parameters)
	{
		CustomDebug.Log("[Analytics] " + eventName + " " + parameters.ToString(", "));
	}

	public static void LogEvent(string eventName, Dictionary<string, object> parameters)
	{
		CustomDebug.Log("[Analytics] " + eventName + " " + parameters.ToString(", "));
	}

	public static void LogGAEvent(string eventId)
	{
		CustomDebug.Log("[GA] " + eventId);
	}

	public static void LogGAEvent(string eventId, float value)
	{
		CustomDebug.Log("[GA] " + eventId + " " + value);
	}
}
