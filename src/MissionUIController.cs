/*
 * Drives the mission panel from MissionFactory's current set in one of three states: no set left
 * (completion view), a set waiting to unlock (locked rows, countdown, expedite label), or an open
 * set (descriptions, checkmarks, progress bar, claim button). UpdateUI rebuilds the whole panel
 * and runs on start, enable, resume, after a claim or skip, and on mission or set completion.
 * While a set waits, a repeating once-per-second invoke refreshes the countdown and rebuilds the
 * panel when it reaches zero. Button handlers claim, double, expedite and skip through the game,
 * ad and analytics managers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System;
using UnityEngine.Analytics.Experimental;
using DG.Tweening;
using DG.Tweening.Core;
using PaperPlaneTools;
using I2.Loc;

public class MissionUIController : MonoBehaviour {
// INSPECTOR

	public GameObject missionsRoot;
	public GameObject missionsSetData;
	public GameObject missionsSetLock;
	public GameObject missionsComplete;
	public Text missionsTitle;
	public Text missionsAward;
	public Text missionsPercentComplete;
	public Image missionsBar;
	public Text[] missionsNumber;
	public Image[] missionsCheckmark;
	public Image[] missionsHex;
	public Image[] missionsLock;
	public Text[] missionsDesc;
	public GameObject missionsClaimReward;
	public GameObject missionsDoubleReward;
	public Text timeText;
	public Text expediteText;
	private bool isGated { get { return Singleton<GameManager>.Instance.IsGated(); } }

	private void Start() {
		UpdateUI();
		MissionFactory.CheckRefresh();
	}

	private void UpdateDeliveryTime() {
		TimeSpan ts = MissionFactory.missionSet.waitingTime;
		// At least an hour left shows hours and minutes, otherwise minutes and seconds: 1h 5m 30s
		// gives '1h 5m', 4m 9s gives '4m 9s'.
		if (ts.TotalSeconds > 0) {
			if (ts.Hours > 0) {
				timeText.text = ts.Hours + "h " + ts.Minutes + "m";
			} else {
				timeText.text = ts.Minutes + "m " + ts.Seconds + "s";
			}
		} else {
			// UpdateUI cancels this repeating call and redraws; if the set still reports waiting,
			// it starts the countdown again.
			timeText.text = "0s";
			UpdateUI();
		}
	}

	public void StopDeliveryTime() {
		// With no arguments this cancels every Invoke on this component, and the countdown is the
		// only one this class starts.
		CancelInvoke();
	}

	public void UpdateUI() {
		// Cancelling first keeps repeated rebuilds from stacking countdowns; a waiting set starts
		// a fresh one below.
		StopDeliveryTime();
		if (!MissionFactory.hasMissionSet) {
			missionsRoot.SetActive(false);
			missionsComplete.SetActive(true);
			return;
		}
		MissionSet set = MissionFactory.missionSet;
		if (set.isWaiting) {
			missionsSetData.SetActive(false);
			missionsSetLock.SetActive(true);
			// Rows are indexed by mission order, so each inspector array needs at least as many
			// entries as the set has missions.
			var missions = set.missions.ToList();
			for (int i=0; i<missions.Count(); i++) {
				missionsDesc[i].text = "?";
				missionsLock[i].gameObject.SetActive(true);
				missionsCheckmark[i].gameObject.SetActive(false);
				missionsNumber[i].gameObject.SetActive(false);
				missionsHex[i].color = new Color(34f / 255f, 34f / 255f, 34f / 255f);
			}
			missionsClaimReward.SetActive(false);
			// Whole minutes left, truncated: 1h 59m 50s gives 119.
			int minutes = (int)set.waitingTime.TotalMinutes;
			var expediteMessage = LocalizationManager.GetTranslation("main/unlock/skip") + " ";
			// Chooses the time the expedite label offers from the minutes left and the configured
			// expedite amount. With 180 configured: 150 minutes left shows '3h', 90 shows '2h', 30
			// shows '31m', and 0 or 200 fall through to '3h '.
			if (minutes >= 120 && minutes < Singleton<ConfigManager>.Instance.model.missionSetExpedite && Singleton<ConfigManager>.Instance.model.missionSetExpedite >= 120) {
				expediteMessage += "3h";
			} else if (minutes >= 60 && minutes < 120 && Singleton<ConfigManager>.Instance.model.missionSetExpedite >= 60) {
				expediteMessage += "2h";
			} else if (minutes > 0 && minutes < 60 && Singleton<ConfigManager>.Instance.model.missionSetExpedite > minutes) {
				expediteMessage += (minutes + 1) + "m";
			} else if (Singleton<ConfigManager>.Instance.model.missionSetExpedite >= 60) {
				// Splits the configured amount into hours and minutes: 90 gives '1h 30m', 60 gives
				// '1h '.
				int hours = Singleton<ConfigManager>.Instance.model.missionSetExpedite / 60;
				int m = Singleton<ConfigManager>.Instance.model.missionSetExpedite % 60;
				if (hours > 0) {
					expediteMessage += hours + "h ";
				}
				if (m > 0) {
					expediteMessage += m + "m";
				}
			} else {
				// Below 60 the configured amount is shown in minutes, e.g. 45 gives '45m'.
				expediteMessage += Singleton<ConfigManager>.Instance.model.missionSetExpedite + "m";
			}
			expediteText.text = expediteMessage;
			// Called once directly so the countdown text is filled before the first repeat.
			UpdateDeliveryTime();
			InvokeRepeating("UpdateDeliveryTime", 0f, 1f);
		} else {
			missionsSetData.SetActive(true);
			missionsSetLock.SetActive(false);
			// The zero-based set index is shown one-based: index 0 is titled with the set label
			// followed by 1.
			missionsTitle.text = LocalizationManager.GetTranslation("missions/missionset") + (set.index + 1);
			missionsAward.text = "" + set.reward;
			int completedMissions = 0;
			var missions = set.missions.ToList();
			for (int i=0; i<missions.Count(); i++) {
				missionsDesc[i].text = missions[i].description;
				// Every unfinished row shows the same skip cost, which SkipMission compares
				// against the player's coins.
				missionsNumber[i].text = set.skip.ToString();
				missionsLock[i].gameObject.SetActive(false);
				if (missions[i].completed) {
					completedMissions += 1;
					missionsCheckmark[i].gameObject.SetActive(true);
					missionsNumber[i].gameObject.SetActive(false);
					missionsHex[i].color = new Color(54f / 255f, 204f / 255f, 46f / 255f);
				} else {
					missionsCheckmark[i].gameObject.SetActive(false);
					missionsNumber[i].gameObject.SetActive(true);
					missionsHex[i].color = new Color(34f / 255f, 34f / 255f, 34f / 255f);
				}
			}
			// Completed over total: 2 of 3 gives fill 0.667 and text '66.7' plus the translated
			// suffix, since 'N1' keeps one decimal.
			float completedFraction = (float)completedMissions / set.missions.Count();
			missionsBar.fillAmount = completedFraction;
			missionsPercentComplete.text = (100f * completedFraction).ToString("N1") + LocalizationManager.GetTranslation("missions/complete");
			if (set.completed) {
				missionsClaimReward.SetActive(true);
			} else {
				missionsClaimReward.SetActive(false);
			}
		}
		missionsComplete.SetActive(false);
	}

	public void ClaimMissionReward() {
		// Claim returns the reward; after UpdateMissionSet the started-set event below reads the
		// factory's set as it now stands.
		int reward = MissionFactory.Claim();
		MissionFactory.UpdateMissionSet();
		// The balance reported adds the reward to gems before DepositGems runs, giving the
		// expected new total.
		AnalyticsEvent.CurrencyAcquired("gems", AcquisitionType.Soft, AcquisitionSource.Earned, reward, Singleton<GameManager>.Instance.model.gems + reward, null, null, 1);
		Singleton<GameManager>.Instance.DepositGems(reward, 0f, "missionset", false);
		Singleton<GameManager>.Instance.lastMissionReward = reward;
		missionsDoubleReward.SetActive(true);
		// The double-reward button shows only when the game is not gated and a doubling rewarded
		// video is ready.
		if (isGated || !Singleton<AdsManager>.Instance.IsRewardedReady(AdVideoEventType.MissionDouble)) {
			missionsDoubleReward.SetActive(false);
		} else {
			missionsDoubleReward.SetActive(true);
		}
		if (MissionFactory.hasMissionSet) {
			AnalyticsManager.LogEvent("MissionSetStarted", new System.Collections.Generic.Dictionary<string, string>() { { "SetId", MissionFactory.missionSet.setId.ToString() } });
			AnalyticsManager.LogGAEvent("MissionSetStarted", (int)MissionFactory.missionSet.setId);
		}
		UpdateUI();
	}

	public void DoubleMissionReward() {
		// The button hides only if ShowRewardedVideo reports success; no gems are added in this
		// method.
		if (Singleton<AdsManager>.Instance.ShowRewardedVideo(AdVideoEventType.MissionDouble)) {
			missionsDoubleReward.SetActive(false);
		}
	}

	public void ExpediteMissionSet() {
		Singleton<AdsManager>.Instance.ShowRewardedVideo(AdVideoEventType.MissionExpedite);
	}

	public void SkipMission(int missionNum) {
		MissionSet currentMissionSet = MissionFactory.missionSet;
		// Too few coins shows an info alert and changes nothing; otherwise coins are spent and the
		// mission completed only if Yes is chosen.
		if (Singleton<GameManager>.Instance.model.coins < currentMissionSet.skip) {
			new PaperPlaneTools.Alert("", LocalizationManager.GetTranslation("alert/lackscoins"))
				.SetPositiveButton(LocalizationManager.GetTranslation("alert/ok"), () => { })
				.Show();
		} else {
			var message = LocalizationManager.GetTranslation("alert/doyouwantoskip");
			// The skip cost replaces the {[NUMBER]} token in the translated prompt.
			message = message.Replace("{[NUMBER]}", currentMissionSet.skip.ToString());
			new PaperPlaneTools.Alert(LocalizationManager.GetTranslation("alert/skipmission"), message)
				.SetPositiveButton(LocalizationManager.GetTranslation("alert/yes"), () => {
					Singleton<GameManager>.Instance.SpendCoins(currentMissionSet.skip, "mission_skip", "default");
					// The set captured when the alert opened is used even if the factory's set
					// changes before Yes is pressed; missionNum is cast directly to a MissionId
					// key.
					Mission mission = currentMissionSet.missionData[(MissionId)missionNum];
					mission.ForceComplete();
					AnalyticsManager.LogEvent("SkipMission", new System.Collections.Generic.Dictionary<string, object>() {
						{ "Id", mission.id },
						{ "SetId", mission.setId },
						{ "Type", mission.type },
						{ "Variance", mission.variance }
					});
					UpdateUI();
				})
				.SetNegativeButton(LocalizationManager.GetTranslation("alert/nothanks"), () => {
				})
				.Show();
		}
	}

	private void OnMissionComplete(Mission mission) {
		UpdateUI();
	}

	private void OnMissionSetComplete(MissionSet missionSet) {
		AnalyticsManager.LogEvent("MissionSetCompleted", new System.Collections.Generic.Dictionary<string, string>() { { "SetId", missionSet.setId.ToString() } });
		AnalyticsManager.LogGAEvent("MissionSetCompleted", (int)missionSet.setId);
		UpdateUI();
	}

	private void OnEnable() {
		GameManager.onUpdateMissionUI += UpdateUI;
		MissionFactory.onMissionComplete += OnMissionComplete;
		MissionFactory.onMissionSetComplete += OnMissionSetComplete;
		// A screen shown again has missed the goals completed while it was hidden.
		UpdateUI();
	}

	private void OnDisable() {
		GameManager.onUpdateMissionUI -= UpdateUI;
		MissionFactory.onMissionComplete -= OnMissionComplete;
		MissionFactory.onMissionSetComplete -= OnMissionSetComplete;
	}

	/// <summary>
	/// On resume the panel is redrawn so time that passed while paused shows at once; pausing
	/// itself does nothing.
	/// </summary>
	private void OnApplicationPause(bool paused) {
		if (paused) {
			return;
		}
		UpdateUI();
	}
}
