/*
 * Holds the deserialized remote config: feature flags, ad and reward tuning, bonus and news lists
 * and an optional popup. Field initializers give the values a fresh instance starts with. The
 * model also tracks when it was last refreshed, so callers can decide when to download again.
 */
using System.Collections.Generic;
using System;

public class ConfigModel {

    public string app;
    public string platform;
    public string version;
    public bool checkVersion;
    public bool showBanner;
    public bool showSkinRatingDialog;
    public bool showRatingPopup = true;
    public bool showInterstitial = true;
    public int interstitialStartGame = 5;
    public int interstitialFrequency = 4;
    public int gemVideoReward = 5;
    public int gemVideoDailyMax = 5;
    public string skinRatingDialogText = "Please rate us to unlock skin selection. Thanks!";

    public int minimumHexBetweenMainPlayer = 15;
    public int minimumHexBetweenPlayers = 5;
    public int missionSetWaitTime = 540;
    public int missionSetExpedite = 180;

    public List<ConfigCoinBonus> coinBonus;
    public List<ConfigGemBonus> gemBonus;

    public List<ConfigNews> news;

    public ConfigPopup popup;

    /// <summary>
    /// Set only through Updated; null means this instance has not been stamped by a successful
    /// download.
    /// </summary>
    DateTime? updatedAt;

    public void Updated() {
        updatedAt = DateTime.UtcNow;
    }
    /// <summary>
    /// True when never stamped or when more than 24 hours have passed, e.g. stamped at 10:00 UTC,
    /// it becomes tired just after 10:00 UTC the next day.
    /// </summary>
    public bool IsTired() {
        if (!updatedAt.HasValue) return true;
        return DateTime.UtcNow > updatedAt.Value.AddHours(24);
    }
    public bool hasUpdated { get { return updatedAt.HasValue; } }
}

public class ConfigPopup {
    public string title;
    public string message;
}
