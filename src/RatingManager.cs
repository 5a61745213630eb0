using UnityEngine;
using PaperPlaneTools;

/// <summary>
/// Asks the player to rate the game.
/// </summary>
public class RatingManager : Singleton<RatingManager>
{
	/// <summary>
	/// Asks with the config's text. Rating records the answer, so the skins unlock; declining
	/// leaves them locked and the next skin asks again.
	/// </summary>
	public void ShowSkinRatingDialog()
	{
		new Alert("Rate us", Singleton<ConfigManager>.Instance.model.skinRatingDialogText)
			.SetPositiveButton("Rate Now", () => {
				Singleton<GameManager>.Instance.model.didShowRatingPopup = true;
				Singleton<GameManager>.Instance.Save();
			})
			.SetNegativeButton("Not Now", () => { })
			.Show();
	}
}
