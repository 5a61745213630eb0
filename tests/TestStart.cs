using System;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// A test's start as a new player: an empty scene, an empty save, and no config to load.
/// </summary>
static class TestStart
{
	public static void NewPlayer(string area)
	{
		EngineLoop.Reset();
		Environment.SetEnvironmentVariable("CONFIG_JSON_LOCATION", "file:///nonexistent-" + area + "-config/");
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", Directory.CreateTempSubdirectory(area + "-prefs").FullName);
		Relaunch();
		// A new launch has earned no checkmark yet (a static flag that an earlier test's round leaves set)
		typeof(RewardController).GetProperty("didEarnCheckMark").SetValue(null, false);
	}

	/// <summary>
	/// A new launch: the saved prefs are read again and the controllers' cached models dropped.
	/// </summary>
	public static void Relaunch()
	{
		PlayerPrefs.Reload();
		foreach (Type t in new[] { typeof(RewardController), typeof(InventoryController), typeof(UserAvatarController), typeof(LiveOpsController) })
			t.GetField("_model", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
	}
}
