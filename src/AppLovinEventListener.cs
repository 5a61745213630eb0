using UnityEngine;

/// <summary>
/// Listen for AppLovin events so you can react accordingly.
/// </summary>
public class AppLovinEventListener : MonoBehaviour {
     public AppLovinEventListener() { }
    bool rewardApproved;
    void Start () {
	}
    
    #region AppLovin changes
    /// <summary>
    /// Matches by substring, so any event text containing a key takes that branch, and the first
    /// match in this order wins. A null ev throws.
    /// </summary>
    private void onAppLovinEventReceived(string ev)
    {
        if (ev.Contains("DISPLAYEDINTER"))
        {
            CustomDebug.Log("AppLovin event received: DisplayedInterstitial");
        }
        else if (ev.Contains("DISPLAYEDREWARDED"))
        {
            CustomDebug.Log("AppLovin event received: DisplayeRewarded");
        }
        else if (ev.Contains("REWARDAPPROVEDINFO"))
        {
            CustomDebug.Log("AppLovin event received: RewardApprovedInfo");
            rewardApproved = true;
        }
        else if (ev.Contains("HIDDENREWARDED"))
        {
            CustomDebug.Log("AppLovin event received: HiddenRewarded");
            AnalyticsManager.LogEvent("WatchedRewardedVideo",
                    new System.Collections.Generic.Dictionary<string, string>() {
               { "Network", "AppLovin" },
            });
            // The reward is granted only when the rewarded ad is hidden, and only if it was
            // approved while it played.
            if (rewardApproved)
                Singleton<GameManager>.Instance.OnRewardedVideoPlay();
            rewardApproved = false;
            // Loads the next rewarded ad so one is ready for the next request.
            AppLovin.LoadRewardedInterstitial();
        }
        else if (ev.Contains("HIDDENINTER"))
        {
            CustomDebug.Log("AppLovin event received: HiddenInterstitial");
            AppLovin.PreloadInterstitial();
        }
    }
    #endregion
}
