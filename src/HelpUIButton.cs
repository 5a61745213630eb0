/*
 * Opens the controls panel only on the first call, setting and saving a model flag so later calls
 * do nothing.
 */
using UnityEngine;
using DG.Tweening;

public class HelpUIButton : MonoBehaviour {
// INSPECTOR
	public Panel controls;

// FUNCTIONS

	public void OpenControls() {
		if (!Singleton<GameManager>.Instance.model.didShowControls) {
			Singleton<GameManager>.Instance.model.didShowControls = true;
			Singleton<GameManager>.Instance.Save();
			controls.Show(false);
		}
	}
}
