// skeleton: finished by the Customization work
/// <summary>
/// Asks the player to rate the game.
/// </summary>
public class RatingManager : Singleton<RatingManager>
{
	public void ShowSkinRatingDialog()
	{
	}
}
