/// <summary>
/// Tuning values and debug switches of the game.
/// </summary>
public static class GameSettings
{
	// minutes a box waiting to be unlocked shows as left (the 4 hours of a regular box)
	public static int blingWaitTime = 240;
	// minutes an expedite video takes off a box in transit
	public static int blingExpedite = 30;
	// blocks a dead player must hold to be offered a continue
	public static int minContinueBlocks = 30;

	public static bool pauseAI = false;
	public static bool slowAI = false;
	public static bool pausePlayer = false;
	// recursive or iterative flood fill in HexGraphExtension.InsidePoints
	public static bool recursive = false;
}
