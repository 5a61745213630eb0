/// <summary>
/// The kinds of powerup a Pill reports through pillType; only Speed exists.
/// </summary>
public enum PillType
{
	Speed,
}
