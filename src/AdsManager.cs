/// <summary>
/// Asks AppLovin for ads. The SDK answers by name on this object, which also holds
/// AppLovinEventListener; GameManager grants a rewarded video's reward by the type recorded here.
/// </summary>
public class AdsManager : Singleton<AdsManager>
{
	/// <summary>
	/// The type of the rewarded video shown last.
	/// </summary>
	public AdVideoEventType lastVideoEventType { get; private set; }

	protected AdsManager() { }

	void Start() {
		AppLovin.InitializeSdk();
		AppLovin.SetUnityAdListener(gameObject.name);
		AppLovin.PreloadInterstitial();
		AppLovin.LoadRewardedInterstitial();
	}

	/// <summary>
	/// Shows nothing once the player has made a purchase (any purchase removes ads), or while the
	/// config turns interstitials off. With countGames the config's start and frequency decide: from
	/// the interstitialStartGame-th completed game on, every interstitialFrequency-th game.
	/// </summary>
	public void ShowInterstitial(AdInterstitialEventType type, bool countGames) {
		ConfigModel config = Singleton<ConfigManager>.Instance.model;
		if (!config.showInterstitial || Singleton<GameManager>.Instance.model.didPurchase)
			return;
		int games = Singleton<GameManager>.Instance.model.totalGamesCompleted;
		if (countGames && (games < config.interstitialStartGame || games % config.interstitialFrequency != 0))
			return;
		string placement = AdInterstitialEventConst.PlacementForType(type);
		if (AppLovin.HasPreloadedInterstitial(placement))
			AppLovin.ShowInterstitial(placement);
	}

	public bool IsRewardedReady(AdVideoEventType type) {
		return AppLovin.IsIncentInterstitialReady(AdVideoEventConst.PlacementForType(type));
	}

	/// <summary>
	/// Returns false when no video is ready to show.
	/// </summary>
	public bool ShowRewardedVideo(AdVideoEventType type) {
		if (!IsRewardedReady(type))
			return false;
		lastVideoEventType = type;
		AppLovin.ShowRewardedInterstitial(AdVideoEventConst.PlacementForType(type));
		return true;
	}

	/// <summary>
	/// No offer-wall service is part of this game's build.
	/// </summary>
	public void ShowOfferWall() {
		CustomDebug.Log("The offer wall would open here.");
	}
}
