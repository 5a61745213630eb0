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
	// the round's map: a hexagon of this many cells around its centre cell
	public static int mapRadius = 30;
	// world units between neighbouring cell centres
	public static float cellSize = 1f;
}
