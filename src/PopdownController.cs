/*
 * Shows timed drop-down notices when a mission or a mission set completes. Each event fills the
 * notice text and starts two independent coroutines, one showing the panel after a delay and one
 * hiding it later, both counted from the event.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using I2.Loc;

public class PopdownController : MonoBehaviour {
  public Panel missionPopdown;
  public Text missionDescription;
  public Panel missionSetPopdown;
  public Text missionSetDescription;

  void Start() {

  }

  private void OnMissionComplete(Mission mission) {
    missionDescription.text = mission.description;
    StartCoroutine(ShowPopdown(missionPopdown, 0f));
    // Both delays count from the event, so the mission notice appears at once and hides after 2s.
    StartCoroutine(HidePopdown(missionPopdown, 2f));
  }

  private void OnMissionSetComplete(MissionSet missionSet) {
    var missionSetCompletedMessage = LocalizationManager.GetTranslation("missions/claimyourgems");
    missionSetCompletedMessage = missionSetCompletedMessage.Replace("{[NUMBER]}", missionSet.reward.ToString());
    missionSetDescription.text = missionSetCompletedMessage;
    // The set notice appears after 1.5s and hides at 4s, staying up about 2.5s.
    StartCoroutine(ShowPopdown(missionSetPopdown, 1.5f));
    StartCoroutine(HidePopdown(missionSetPopdown, 4f));
  }

  IEnumerator ShowPopdown(Panel panel, float delay = 0f) {
    yield return new WaitForSeconds(delay);
    panel.Show(true);
  }

  IEnumerator HidePopdown(Panel panel, float delay = 2f) {
    yield return new WaitForSeconds(delay);
    panel.Hide(true);
  }

  private void OnEnable() {
    MissionFactory.onMissionComplete += OnMissionComplete;
    MissionFactory.onMissionSetComplete += OnMissionSetComplete;
  }

  private void OnDisable() {
    MissionFactory.onMissionComplete -= OnMissionComplete;
    MissionFactory.onMissionSetComplete -= OnMissionSetComplete;
  }
}
