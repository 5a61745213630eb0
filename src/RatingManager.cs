using UnityEngine;
using PaperPlaneTools;

/// <summary>
/// Asks the player to rate the game.
/// </summary>
public class RatingManager : Singleton<RatingManager>
{
	public const string STORE_URL = "market://details?id=com.bririvex.hexario.google";

	/// <summary>
	/// Asks with the config's text. Rating records the answer and opens the store page, so the
	/// skins unlock; declining leaves them locked and the next skin asks again.
	/// </summary>
	public void ShowSkinRatingDialog()
	{
		new Alert("Rate us", Singleton<ConfigManager>.Instance.model.skinRatingDialogText)
			.SetPositiveButton("Rate Now", () => {
				Singleton<GameManager>.Instance.model.didShowRatingPopup = true;
				Singleton<GameManager>.Instance.Save();
				Application.OpenURL(STORE_URL);
			})
			.SetNegativeButton("Not Now", () => { })
			.Show();
	}
}
