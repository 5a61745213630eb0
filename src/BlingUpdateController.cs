/*
 * Shows the bling update panel once, and only to players with more than one second of recorded
 * play time. It marks the panel as shown and saves even when the panel was skipped, so new players
 * never see it later.
 */
using UnityEngine;

public class BlingUpdateController : MonoBehaviour
{
    public Panel blingUpdate;

    void Start ()
    {
        if (!Singleton<GameManager>.Instance.model.didShowBlingUpdate && Singleton<GameManager>.Instance.model.totalSeconds > 1) {
            blingUpdate.gameObject.SetActive(true);
            blingUpdate.Show();
        }
        Singleton<GameManager>.Instance.model.didShowBlingUpdate = true;
        Singleton<GameManager>.Instance.Save();
    }
}
