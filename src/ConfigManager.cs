/*
 * Downloads a remote JSON config and a separate live-ops JSON over HTTP. It deserializes the
 * config into a ConfigModel and hands the live-ops text to LiveOpsController. Awake starts the
 * first config read, and on resume each download is repeated once its data counts as stale. After
 * a successful config read, coin gifts, gem gifts, a one-off popup and a version check run in that
 * order, and then onConfigLoaded fires. Claimed gifts and shown popups are recorded in the
 * GameManager model under string keys, so each is granted only once per saved profile.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using System.Linq;
using UnityEngine.Analytics;
using UnityEngine.Analytics.Experimental;

public class ConfigManager : Singleton<ConfigManager> {

    /// <summary>
    /// Empty default delegates let the coroutines invoke these without a null check; subscribers
    /// attach handlers with +=.
    /// </summary>
    public static System.Action onConfigLoaded = () => { };
    public static System.Action onLiveOpsLoaded = () => { };

    /// <summary>
    /// Base URL for both files; the CONFIG_JSON_LOCATION environment variable replaces the built-in
    /// default when it is set.
    /// </summary>
    string jsonLocation { get { return System.Environment.GetEnvironmentVariable("CONFIG_JSON_LOCATION") ?? "https://s3.bririvex.com/config/hexario/"; } }
    /// <summary>
    /// Debug builds fetch the debug variant. The appended tick count makes every request URL
    /// unique, so cached responses are not reused.
    /// </summary>
    string configFile {
        get {
            string file = jsonLocation + "hexario-config-google.json";
            if (Debug.isDebugBuild) file = jsonLocation + "hexario-config-debug.json";
            file = file + "?" + System.DateTime.Now.Ticks.ToString();
            return file;
        }
    }
    string liveOpsFile {
        get {
            string file = jsonLocation + "hexario-liveops-google.json";
            if (Debug.isDebugBuild) file = jsonLocation + "hexario-liveops-debug.json";
            file = file + "?" + System.DateTime.Now.Ticks.ToString();
            return file;
        }
    }

    ConfigModel _model;
    /// <summary>
    /// True only after a successful download has stamped the model through Updated; the empty model
    /// made by the getter reports false.
    /// </summary>
    public bool isLoaded { get { return model.hasUpdated; } }
    /// <summary>
    /// Lazily creates an empty ConfigModel so callers have a model before the first download, with
    /// its field defaults in effect.
    /// </summary>
    public ConfigModel model {
        get {
            if (_model == null)
                _model = new ConfigModel();
            return _model;
        }
    }
    
    protected ConfigManager() { }
    void Awake() {
        UpdateConfigModel();
    }

    /// <summary>
    /// Blocks overlapping config downloads; ReadConfig clears it at the end whether the request
    /// succeeded or failed.
    /// </summary>
    bool isReadingConfig;
    public void UpdateConfigModel() {
        if (isReadingConfig) return;
        StartCoroutine(ReadConfig());
    }

    
    /// <summary>
    /// Coroutine that waits for the request to finish. On success it strips control characters,
    /// replaces the whole model, stamps it and runs the follow-up checks. On error it only logs, so
    /// the previous model and its timestamp stay in place.
    /// </summary>
    IEnumerator ReadConfig() {
        isReadingConfig = true;
        CustomDebug.Log("Reading config file: " + configFile);
        WWW www = new WWW(configFile);
        yield return www;

        if (!string.IsNullOrEmpty(www.error)) {
            CustomDebug.Log(www.error);
        }
        else {
            CustomDebug.Log(www.text);
            string configText = www.text.RemoveControlCharacters();
            _model = configText.DeserializeObject<ConfigModel>();
            if (model != null) {
                // The stamp must come first, because the bonus and version checks below return
                // early unless isLoaded, which depends on it.
                model.Updated();

                CheckCoinBonuses();
                CheckGemBonuses();

                CheckPopup();
                CheckVersion();
                onConfigLoaded();

            }
        }
        isReadingConfig = false;
    }


    public bool HasNews() {
        return !model.news.IsNullOrEmpty();
    }
    /// <summary>
    /// news[0] is treated as the newest item; its postDate is parsed as UTC and compared with the
    /// last read time stored in the GameManager model.
    /// </summary>
    public bool HasMoreNews() {
        if (!isLoaded) return false;
        if (HasNews() && Singleton<GameManager>.Instance.model.lastNewsRead < System.DateTime.SpecifyKind(System.DateTime.Parse(model.news[0].postDate), System.DateTimeKind.Utc))
            return true;
        return false;
    }
    /// <summary>
    /// MinValue stands for no news, both before loading and when the list is empty.
    /// </summary>
    public System.DateTime GetLatestNewsDate() {
        if (!isLoaded) return System.DateTime.MinValue;
        if (model.news.Count > 0)
            return System.DateTime.SpecifyKind(System.DateTime.Parse(model.news[0].postDate), System.DateTimeKind.Utc);
        return System.DateTime.MinValue;
    }

    /// <summary>
    /// Picks the first bonus addressed to this user id or to "ALL" that is neither claimed nor
    /// expired, so at most one bonus is granted per call. The claim key joins message, coins and
    /// expirationDate, e.g. message "Hi", 50 coins and date text D give "Hi50D".
    /// </summary>
    public void CheckCoinBonuses() {
        if (!isLoaded) return;
        List<ConfigCoinBonus> coinBonuses = Singleton<ConfigManager>.Instance.model.coinBonus.Where(b => b.userId == Singleton<GameManager>.Instance.model.userId || b.userId == "ALL").ToList();
        if (coinBonuses.Count > 0) {
            ConfigCoinBonus bonus = coinBonuses.Where(b =>
                                            !Singleton<GameManager>.Instance.model.bonusCoinData.ContainsKey(b.message + b.coins + b.expirationDate) &&
                                            System.DateTime.UtcNow < System.DateTime.SpecifyKind(System.DateTime.Parse(b.expirationDate), System.DateTimeKind.Utc)
                                        ).FirstOrDefault();
            if (bonus != null) {
                // The claim is recorded and saved before the coins are added, so a later config
                // read finds the key and skips this bonus.
                Singleton<GameManager>.Instance.model.bonusCoinData.Add(bonus.message + bonus.coins + bonus.expirationDate, true);
                Singleton<GameManager>.Instance.Save();

                string button = "Accept Coin Bonus";
                string header = "Bonus coins!";
                string reward = !bonus.userName.IsNullOrEmpty() ? "Hi " + bonus.userName + "! " : "Hi! ";

                if (!bonus.message.IsNullOrEmpty())
                    reward += bonus.message + " ";

                reward += "Here are " + bonus.coins + " free coins. Cheers!";

                Singleton<GameManager>.Instance.model.coins += bonus.coins;
                Singleton<GameManager>.Instance.Save();
                AnalyticsEvent.CurrencyAcquired("coins", AcquisitionType.Soft, AcquisitionSource.Gift, bonus.coins, Singleton<GameManager>.Instance.model.coins);

                new PaperPlaneTools.Alert(header, reward)
                    .SetPositiveButton(button, () => { })
                    .SetOnDismiss(() => {
                        // After dismissal, UpdateUI waits half a second, plays the coin sound and
                        // refreshes the game UI.
                        StartCoroutine(UpdateUI());
                    })
                    .Show();
            }
        }
    }
    /// <summary>
    /// Same flow as CheckCoinBonuses, using the gem fields; claims go into bonusGemData under
    /// message + gems + expirationDate.
    /// </summary>
    public void CheckGemBonuses() {
        if (!isLoaded) return;
        List<ConfigGemBonus> gemBonuses = Singleton<ConfigManager>.Instance.model.gemBonus.Where(b => b.userId == Singleton<GameManager>.Instance.model.userId || b.userId == "ALL").ToList();
        if (gemBonuses.Count > 0) {
            ConfigGemBonus bonus = gemBonuses.Where(b =>
                                            !Singleton<GameManager>.Instance.model.bonusGemData.ContainsKey(b.message + b.gems + b.expirationDate) &&
                                            System.DateTime.UtcNow <
                                                     System.DateTime.SpecifyKind(System.DateTime.Parse(b.expirationDate), System.DateTimeKind.Utc)
                                        ).FirstOrDefault();

            if (bonus != null) {
                Singleton<GameManager>.Instance.model.bonusGemData.Add(bonus.message + bonus.gems + bonus.expirationDate, true);
                Singleton<GameManager>.Instance.Save();
                string button = "Accept Bonus";
                string header = "Bonus gems!";
                string reward = !bonus.userName.IsNullOrEmpty() ? "Hi " + bonus.userName + "! " : "Hi! ";

                if (!bonus.message.IsNullOrEmpty())
                    reward += bonus.message + " ";

                reward += "Here are " + bonus.gems + " free gems. Cheers!";

                Singleton<GameManager>.Instance.model.gems += bonus.gems;
                Singleton<GameManager>.Instance.Save();
                AnalyticsEvent.CurrencyAcquired("gems", AcquisitionType.Soft, AcquisitionSource.Gift, bonus.gems, Singleton<GameManager>.Instance.model.gems);

                new PaperPlaneTools.Alert(header, reward)
                    .SetPositiveButton(button, () => { })
                    .SetOnDismiss(() => {
                        StartCoroutine(UpdateUI());
                    })
                    .Show();
            }
        }
    }

    /// <summary>
    /// Shows the popup once per title + message pair, so changing either text in the config shows
    /// it again. Unlike the bonus checks, this does not test isLoaded.
    /// </summary>
    public void CheckPopup() {
        ConfigPopup popup = Singleton<ConfigManager>.Instance.model.popup;
        if (popup != null && !Singleton<GameManager>.Instance.model.popupData.ContainsKey(popup.title + popup.message)) {
            Singleton<GameManager>.Instance.model.popupData.Add(popup.title + popup.message, true);
            Singleton<GameManager>.Instance.Save();
            new PaperPlaneTools.Alert(popup.title, popup.message)
                .SetPositiveButton("Ok", () => { })
                .Show();
        } else {
            CustomDebug.Log("No popup data.");
        }
    }
    /// <summary>
    /// Prompts only when checkVersion is set and the local version string differs from the config's
    /// in any way. "Update Now" opens the store listing.
    /// </summary>
    void CheckVersion() {
        if (Singleton<ConfigManager>.Instance.isLoaded && 
                Singleton<ConfigManager>.Instance.model.checkVersion && 
                Version.version != Singleton<ConfigManager>.Instance.model.version) {
            new PaperPlaneTools.Alert("Warning!", "You are using an old version of Hexar.io. Please update to the latest version to get all the new features and bugfixes!")
                .SetPositiveButton("Update Now", () => {
                    string url = "market://details?id=com.bririvex.hexario.google";
                    Application.OpenURL(url);
                })
                .SetNegativeButton("Ignore Warning", () => { })
                .Show();
        }
    }

    IEnumerator UpdateUI(float delay = 0.5f) {
        yield return new WaitForSeconds(delay);
        MasterAudio.PlaySound("coins");
        Singleton<GameManager>.Instance.UpdateUI();
    }

    #region live ops

    /// <summary>
    /// Blocks overlapping live-ops downloads in the same way as isReadingConfig.
    /// </summary>
    bool isReadingLiveOps;
    public void UpdateLiveOps() {
        if (isReadingLiveOps) return;
        StartCoroutine(ReadLiveOps());
    }

    /// <summary>
    /// On success, parsing and storage are left to LiveOpsController.UpdateModel; on error the
    /// result is only logged.
    /// </summary>
    IEnumerator ReadLiveOps() {
        isReadingLiveOps = true;
        CustomDebug.Log("Reading Live Ops file: " + liveOpsFile);
        WWW www = new WWW(liveOpsFile);
        yield return www;

        if (!string.IsNullOrEmpty(www.error)) {
            CustomDebug.Log(www.error);
        }
        else {
            CustomDebug.Log(www.text);
            string liveOpsText = www.text.RemoveControlCharacters();
            CustomDebug.Log("liveOpsText: " + liveOpsText);
            LiveOpsController.UpdateModel(liveOpsText);
            onLiveOpsLoaded();
        }
        isReadingLiveOps = false;
    }

    #endregion

    /// <summary>
    /// Acts only on resume. It re-downloads the config when the model was never stamped or is older
    /// than 24 hours, and re-downloads live ops when LiveOpsController reports itself tired.
    /// </summary>
    void OnApplicationPause(bool paused) {
        if (paused) return;
        if (model == null || (model != null && model.IsTired())) {
            UpdateConfigModel();
        }
        if (LiveOpsController.IsTired()) {
            UpdateLiveOps();
        }
    }
}
