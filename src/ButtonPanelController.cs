/*
 * Shows and hides a button panel, records the state in isVisible and turns the arrow image to -90
 * degrees when hidden or -270 when shown. While enabled it listens to GameManager's play and
 * game-over events: play hides the panel and deactivates its object, and game over reactivates it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPanelController : MonoBehaviour {

    public bool isVisible;
    public Panel buttonPanel;
    public Image arrow;

    void Start() {
        isVisible = false;
    }

    public void Hide() {

        buttonPanel.Hide(true);
        isVisible = false;
        arrow.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, -90f);

    }

    public void Toggle() {

        if (isVisible) {
            buttonPanel.Hide(true);
            isVisible = false;
            arrow.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, -90f);
        }
        else {
            buttonPanel.Show(true);
            isVisible = true;
            arrow.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, -270f);
        }

    }

    private void OnPlay() {
        buttonPanel.Hide(false);
        isVisible = false;
        arrow.gameObject.transform.eulerAngles = new Vector3(0.0f, 0.0f, -90f);
        buttonPanel.gameObject.SetActive(false);
    }

    private void OnGameOver() {
        buttonPanel.gameObject.SetActive(true);
    }

    void OnEnable() {
        GameManager.onPlay += OnPlay;
        GameManager.onGameOver += OnGameOver;
    }

    /// <summary>
    /// Unsubscribing mirrors OnEnable, so the static events keep no callback to a disabled
    /// controller.
    /// </summary>
    void OnDisable() {
        GameManager.onPlay -= OnPlay;
        GameManager.onGameOver -= OnGameOver;
    }
}
