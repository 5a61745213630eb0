/// <summary>
/// The colours a player may have, with the numbers of the same colours in ColorType.
/// </summary>
public enum PlayerColorType
{
	OriginalPink,
	OriginalBlue,
	OriginalOrange,
	OriginalGreen,
	OriginalPurple,
	OriginalYellow,
	OriginalRed,
	OriginalCyan,
	OriginalForest,
	OriginalSeaweed,
}
