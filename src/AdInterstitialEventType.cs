/// <summary>
/// Interstitial ad occasions; AdInterstitialEventConst maps each to its placement.
/// </summary>
public enum AdInterstitialEventType
{
	Default,
	GameOver,
	Chatbot,
}
