using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's central object: the saved model with the currencies, the ad rewards, and the static
/// events that the screens listen to while they are enabled.
/// </summary>
public class GameManager : Singleton<GameManager>
{
	public static Action onPlay = () => { };
	public static Action onGameOver = () => { };
	public static Action onUpdateUI = () => { };
	public static Action onUpdateMissionUI = () => { };
	public static Action<int> onShowPlayerHalo = (int value) => { };
	public static Action onShowCheckHalo = () => { };
	public static Action<BlingBox> onOpenBlingBox = (BlingBox blingBox) => { };
	public static Action onOpenPurchasedBlingBox = () => { };
	public static Action onReopenBlingBox = () => { };
	public static Action onBBUnlockPanel = () => { };
	public static Action onBBDeliveryPanel = () => { };
	public static Action onBBOpenStartPanel = () => { };
	public static Action onBBOpenAcceptPanel = () => { };
	public static Action onTerminatePause = () => { };
	public static Action<bool> onTerminateContinue = (bool willContinue) => { };
	public static Action onPlayerQuitGame = () => { };

	// INSPECTOR
	public PillIndicator pillIndicator;

	public bool isPlaying;
	public int numContinues;
	public int lastCoinsAcquired;
	public int lastPowerupsAcquired;
	public int lastMissionReward;
	public PlayerStatusType lastGameStatus;
	public string lastGameMessage;

	/// <summary>
	/// The message for the last game's status; the trail-hit one takes the killer's name as {0}.
	/// </summary>
	public string lastGameStatusString { get { return PlayerStatusConst.StringForType(lastGameStatus); } }

	/// <summary>
	/// The flag MissionFactory.Refresh sets on the model.
	/// </summary>
	public bool missionSetRefreshed { get { return model.missionSetRefreshed; } }

	GameManagerModel _model;
	/// <summary>
	/// Loaded on first use; a new user's model is created and saved at once.
	/// </summary>
	public GameManagerModel model {
		get {
			if (_model == null) {
				if (!Model<GameManagerModel>.TryLoad(null, out _model)) {
					_model = GameManagerModel.NewUser();
					_model.Save();
				}
			}
			return _model;
		}
	}

	/// <summary>
	/// The current game's values already added to the model's totals.
	/// </summary>
	int countedScore;
	int countedBlocks;
	int countedKills;

	protected GameManager() { }

	void Start() {
		CustomDebug.Log("User " + model.userId + ": " + model.coins + " coins, " + model.gems + " gems");
	}

	public void Save() {
		model.Save();
	}

	public void UpdateUI() {
		onUpdateUI();
	}

	#region currencies

	public void SpendCoins(int amount, string itemType, string itemId) {
		model.coins -= amount;
		Save();
		AnalyticsManager.LogEvent("SpendCoins", new Dictionary<string, object> { { "Amount", amount }, { "ItemType", itemType }, { "ItemId", itemId } });
		UpdateUI();
	}

	public void SpendGems(int amount, string itemType, string itemId) {
		model.gems -= amount;
		Save();
		AnalyticsManager.LogEvent("SpendGems", new Dictionary<string, object> { { "Amount", amount }, { "ItemType", itemType }, { "ItemId", itemId } });
		UpdateUI();
	}

	/// <summary>
	/// The second and fourth arguments are 0 and false at every caller; what they would change is
	/// not known, so nothing here reads them.
	/// </summary>
	public void DepositGems(int amount, float value, string source, bool flag) {
		model.gems += amount;
		Save();
		AnalyticsManager.LogEvent("DepositGems", new Dictionary<string, object> { { "Amount", amount }, { "Source", source } });
		UpdateUI();
	}

	#endregion

	/// <summary>
	/// Called on every score change with zero seconds, and once when the game ends with its length.
	/// The totals grow by what changed since the last call, so the current game counts once with its
	/// latest values; the final call also counts the game and starts the next one from zero.
	/// </summary>
	public void SaveStats(int score, float percentage, int blocks, int kills, double seconds) {
		model.totalScore += score - countedScore;
		model.totalBlocks += blocks - countedBlocks;
		model.totalKills += kills - countedKills;
		countedScore = score;
		countedBlocks = blocks;
		countedKills = kills;
		if (seconds > 0) {
			model.totalSeconds += seconds;
			model.totalGamesCompleted++;
			countedScore = countedBlocks = countedKills = 0;
		}
		Save();
	}

	/// <summary>
	/// Grants the reward of the rewarded video that AdsManager showed last; AppLovinEventListener
	/// calls it when that video is hidden.
	/// </summary>
	public void OnRewardedVideoPlay() {
		AdVideoEventType type = Singleton<AdsManager>.Instance.lastVideoEventType;
		CustomDebug.Log("Rewarded video watched: " + type);
		switch (type) {
		case AdVideoEventType.FreeGems:
			ConfigModel config = Singleton<ConfigManager>.Instance.model;
			// The shop resets the count on a new day before it asks for the video.
			if (model.totalGemVideosWatched >= config.gemVideoDailyMax) {
				CustomDebug.Log("Daily gem video limit reached.");
				break;
			}
			model.totalGemVideosWatched++;
			model.lastGemVideoWatched = DateTime.Now;
			DepositGems(config.gemVideoReward, 0f, "freegemvideo", false);
			break;
		case AdVideoEventType.MissionDouble:
			DepositGems(lastMissionReward, 0f, "missiondouble", false);
			break;
		case AdVideoEventType.MissionExpedite:
			MissionFactory.Expedite();
			OnUpdateMissionUI();
			break;
		case AdVideoEventType.BoxExpedite:
			RewardController.Expedite();
			break;
		case AdVideoEventType.BoxReopen:
			onReopenBlingBox();
			break;
		case AdVideoEventType.EndContinue:
			numContinues++;
			OnTerminateContinue(true);
			break;
		}
	}

	public void OpenBlingBox(BlingBox blingBox) {
		onOpenBlingBox(blingBox);
	}

	/// <summary>
	/// -1 shows a kill, any other value that many blocks.
	/// </summary>
	public void ShowPlayerHalo(int value) {
		onShowPlayerHalo(value);
	}

	public void ShowCheckHalo() {
		onShowCheckHalo();
	}

	public void OnUpdateMissionUI() {
		onUpdateMissionUI();
	}

	public void PlayerQuitGame() {
		onPlayerQuitGame();
	}

	/// <summary>
	/// Whether the mission double-reward video is withheld. Nothing in the game withholds it.
	/// </summary>
	public bool IsGated() {
		return false;
	}

	public void OnPillStart(Pill pill) {
		pillIndicator.gameObject.SetActive(true);
		pillIndicator.Run(pill);
	}

	public void OnPillEnd(Pill pill) {
		pillIndicator.gameObject.SetActive(false);
	}

	#region bling box panels (back button)

	public static void OnBBUnlockPanel() {
		onBBUnlockPanel();
	}

	public static void OnBBDeliveryPanel() {
		onBBDeliveryPanel();
	}

	public static void OnBBOpenStartPanel() {
		onBBOpenStartPanel();
	}

	public static void OnBBOpenAcceptPanel() {
		onBBOpenAcceptPanel();
	}

	#endregion

	#region continue

	/// <summary>
	/// The main player died holding enough blocks: the continue offer opens, and the player's choice
	/// ends in OnTerminateContinue.
	/// </summary>
	public static void OnTerminatePause() {
		onTerminatePause();
	}

	public static void OnTerminateContinue(bool willContinue) {
		onTerminateContinue(willContinue);
	}

	#endregion
}
