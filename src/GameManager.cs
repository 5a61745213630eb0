using System;
using System.Collections.Generic;
using Gamelogic.Grids;
using InControl;
using PaperPlaneTools;
using UnityEngine;
using UnityEngine.UI;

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
	public MainPlayerController mainPlayerPrefab;
	public AIPlayerController aiPlayerPrefab;
	public int numAIPlayers = 8;
	public Panel mainmenuPanel;
	public Panel gameoverPanel;
	public Text gameoverStatus;
	public Text gameoverStats;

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
		// A box bought with gems whose opening was cut short goes to the inventory.
		RewardController.ForceAcceptPurchasedBlingBox();
	}

	void OnEnable() {
		onTerminatePause += OfferContinue;
	}

	void OnDisable() {
		onTerminatePause -= OfferContinue;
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
			model.totalGemVideosWatched++;
			model.lastGemVideoWatched = DateTime.Now;
			DepositGems(Singleton<ConfigManager>.Instance.model.gemVideoReward, 0f, "freegemvideo", false);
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

	#region round

	/// <summary>
	/// The Play button: the map is built anew, the main player and the AI players spawn on it at
	/// their distances, and each starts in its homebase.
	/// </summary>
	public void Play() {
		if (isPlaying)
			return;
		onPlay();
		MapController map = Singleton<MapController>.Instance;
		map.Build();
		mainmenuPanel.Hide(false);
		gameoverPanel.Hide(false);
		lastGameMessage = null;
		var players = new List<PlayerController> { Spawn(map, mainPlayerPrefab) };
		for (int i = 0; i < numAIPlayers; i++)
			players.Add(Spawn(map, aiPlayerPrefab));
		TouchManager.Instance.controlsEnabled = true;
		isPlaying = true;
		foreach (PlayerController player in players)
			player.Initiate();
	}

	PlayerController Spawn(MapController map, PlayerController prefab) {
		PlayerController player = Instantiate(prefab);
		PointyHexPoint spawn = map.GetSpawnPoint(player);
		map.AddPlayer(player, spawn);
		player.headController.Initiate(map.GetPosition(spawn));
		return player;
	}

	/// <summary>
	/// The main player's round has ended: the coins it earned are deposited, the game over panel
	/// shows why it ended, and the players leave the map.
	/// </summary>
	public void GameOver(PlayerController mainPlayer) {
		isPlaying = false;
		model.coins += lastCoinsAcquired;
		Save();
		pillIndicator.gameObject.SetActive(false);
		gameoverStatus.text = string.IsNullOrEmpty(lastGameMessage) ? lastGameStatusString : lastGameMessage;
		gameoverStats.text = string.Format("Score {0}  Blocks {1}  Kills {2}  Coins +{3}", mainPlayer.score, mainPlayer.blocks, mainPlayer.kills, lastCoinsAcquired);
		CustomDebug.Log("Game over: " + gameoverStatus.text + " " + gameoverStats.text);
		gameoverPanel.Show();
		onGameOver();
		mainPlayer.OnGameOver();
		foreach (PlayerController player in FindObjectsOfType<PlayerController>()) {
			Singleton<MapController>.Instance.RemovePlayer(player);
			Destroy(player.gameObject);
		}
		Singleton<AdsManager>.Instance.ShowInterstitial(AdInterstitialEventType.GameOver, true);
		UpdateUI();
	}

	/// <summary>
	/// The continue choice: a rewarded video revives the main player in place, declining ends its
	/// game; closing the offer without a button (the back key) declines it too.
	/// </summary>
	void OfferContinue() {
		bool watching = false;
		new Alert("Continue?", "Watch a video to continue where you stopped, with your base.")
			.SetPositiveButton("Watch video", () => {
				watching = Singleton<AdsManager>.Instance.ShowRewardedVideo(AdVideoEventType.EndContinue);
			})
			.SetNegativeButton("No thanks")
			.SetOnDismiss(() => {
				if (!watching)
					OnTerminateContinue(false);
			})
			.Show();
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
