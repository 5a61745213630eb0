using UnityEngine;

/// <summary>
/// The game's log calls, passed on to Debug.
/// </summary>
public static class CustomDebug
{
	public static void Log(object message, Object context = null)
	{
		Debug.Log(message);
	}

	public static void LogWarning(object message)
	{
		Debug.LogWarning(message);
	}

	public static void LogError(object message)
	{
		Debug.LogError(message);
	}
}
