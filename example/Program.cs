using System;
using UnityEngine;

/// <summary>
/// The console host: does Unity's part. Builds the scene, runs the frames, and turns the lines
/// typed (or piped) on standard input into the player's taps, keys and waits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Unless told otherwise, the remote config comes from the server stand-in's files beside the host.
		if (Environment.GetEnvironmentVariable("CONFIG_JSON_LOCATION") == null)
			Environment.SetEnvironmentVariable("CONFIG_JSON_LOCATION", new Uri(System.IO.Path.Combine(AppContext.BaseDirectory, "config") + "/").AbsoluteUri);
		if (!MainScene.Build(args.Length > 0 ? args[0] : null)) {
			Console.WriteLine("Unknown scene " + args[0] + ". Scenes: BlingBoxTest, BoxAnimationTest, GachaRoot.");
			return;
		}
		Commands.realTime = true;
		Commands.Wait(0.5f);
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null && Commands.Run(line)) { }
	}
}
