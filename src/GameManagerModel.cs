using System;
using System.Collections.Generic;

/// <summary>
/// The player's saved progress: identity, currencies, first-run flags, claimed bonuses and the
/// cumulative stats that GameManager.SaveStats keeps.
/// </summary>
public class GameManagerModel : Model<GameManagerModel>
{
	public string userId;
	public string userName = "Player";

	public int coins;
	public int gems;

	/// <summary>
	/// Whether the main player's avatar shows its pointer arrow.
	/// </summary>
	public bool pointer = true;

	public bool didShowControls;
	public bool didShowBlingUpdate;
	public bool didClickDougFirst;
	public bool didShowRatingPopup;
	public bool showContinueVideo;
	public bool missionSetRefreshed;

	/// <summary>
	/// Set by a paid purchase: any purchase removes the interstitials.
	/// </summary>
	public bool didPurchase;

	public DateTime lastNewsRead;
	public DateTime lastGemVideoWatched;
	public int totalGemVideosWatched;

	/// <summary>
	/// Sums over all games; the game being played counts with its latest values.
	/// </summary>
	public int totalScore;
	public int totalBlocks;
	public int totalKills;
	public double totalSeconds;
	public int totalGamesCompleted;

	/// <summary>
	/// Claim keys of the bonuses already granted (config bonuses and bonus codes), and of the config
	/// popups already shown.
	/// </summary>
	public Dictionary<string, bool> bonusCoinData = new Dictionary<string, bool>();
	public Dictionary<string, bool> bonusGemData = new Dictionary<string, bool>();
	public Dictionary<string, bool> popupData = new Dictionary<string, bool>();

	/// <summary>
	/// A new user gets an id of its own, which config bonuses may name.
	/// </summary>
	public static GameManagerModel NewUser()
	{
		var model = new GameManagerModel();
		model.userId = Guid.NewGuid().ToString();
		return model;
	}
}
