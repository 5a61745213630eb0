/*
 * Turns each release of the Escape key into one back step. During a game it asks before quitting.
 * Otherwise it passes the press to an open box-flow panel, or it closes the first visible menu
 * panel in a fixed order. With nothing open it asks whether to exit the app. Each press acts on at
 * most one panel, so several open panels close one at a time over repeated presses.
 */
using UnityEngine;
using PaperPlaneTools;

public class BackButtonController : MonoBehaviour
{
    public Panel mainmenuPanel;
    public Panel gameoverPanel;
    public Panel skinsPanel;
    public Panel optionsPanel;
    public Panel secretPanel;
    public Panel newsPanel;
    public Panel statsPanel;
    public Panel helpPanel;
    public Panel shopPanel;
    public Panel missionsPanel;
    public Panel controlsPanel;
    public Panel creditsPanel;

    public GameObject bbUnlockPanel;
    public GameObject bbDeliveryPanel;
    public GameObject bbOpenStartPanel;
    public GameObject bbOpenViewPanel;
    public GameObject bbOpenAcceptPanel;

    void Update()
    {
        // GetKeyUp is true only in the frame the key is released, so holding Escape does not
        // repeat the step.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // if we are inside of a game, then ask the user before quitting it
            if (Singleton<GameManager>.Instance.isPlaying) {
                new Alert("Quit the game?", "Are you sure you want to quit this current game and die?")
                    .SetPositiveButton("Yes, Quit and Die", () => Singleton<GameManager>.Instance.PlayerQuitGame())
                    .SetNegativeButton("Resume Game", () => { })
                    .Show();
            }
            else  if (bbOpenAcceptPanel.activeSelf) {
                GameManager.OnBBOpenAcceptPanel();
            }
            else if (!bbOpenViewPanel.activeSelf) {
                if (bbOpenStartPanel.activeSelf) {
                    GameManager.OnBBOpenStartPanel();
                }
                else if (bbDeliveryPanel.activeSelf) {
                    GameManager.OnBBDeliveryPanel();
                }
                else if (bbUnlockPanel.activeSelf) {
                    GameManager.OnBBUnlockPanel();
                }
                else if (newsPanel.gameObject.activeSelf && newsPanel.isVisible)
                    newsPanel.Hide();
                else if (secretPanel.gameObject.activeSelf && secretPanel.isVisible)
                    secretPanel.Hide();
                else if (skinsPanel.gameObject.activeSelf && skinsPanel.isVisible) {
                    // The customization controller is unloaded before the skins panel hides, and
                    // the if skips this when the panel has no such component.
                    CustomizationController c = skinsPanel.GetComponent<CustomizationController>();
                    if (c) c.Unload();
                    skinsPanel.Hide();
                }
                else if (helpPanel.gameObject.activeSelf && helpPanel.isVisible)
                    helpPanel.Hide();
                else if (shopPanel.gameObject.activeSelf && shopPanel.isVisible)
                    shopPanel.Hide();
                else if (missionsPanel.gameObject.activeSelf && missionsPanel.isVisible) {
                    missionsPanel.Hide();
                    // The missions panel is the only one whose closing also triggers a GameManager
                    // refresh.
                    Singleton<GameManager>.Instance.OnUpdateMissionUI();
                }
                else if (statsPanel.gameObject.activeSelf && statsPanel.isVisible)
                    statsPanel.Hide();
                else if (controlsPanel.gameObject.activeSelf && controlsPanel.isVisible)
                    controlsPanel.Hide();
                else if (creditsPanel.gameObject.activeSelf && creditsPanel.isVisible)
                    creditsPanel.Hide();
                else if (optionsPanel.gameObject.activeSelf && optionsPanel.isVisible)
                    optionsPanel.Hide();
                else if (gameoverPanel.gameObject.activeSelf && gameoverPanel.isVisible) {
                    // Going back from game over opens the main menu instead of only hiding the
                    // panel.
                    mainmenuPanel.Show();
                    gameoverPanel.Hide();
                }
                else {
                    new Alert("Exit Hexar.io?", "Are you sure you want to exit Hexar.io?")
                        .SetPositiveButton("Yes, Exit", () => {
                            // Reminders are scheduled right before Application.Quit, so they are
                            // set up only when the player confirms the exit.
                            Singleton<ReminderManager>.Instance.RunScheduleReminders();
                            Application.Quit();
                        })
                        .SetNegativeButton("Keep Playing", () => { })
                        .Show();
                }
            }
        }
    }
}
