/*
 * Shows a pill's message with a bar draining from full to empty over the pill's time; disabling
 * kills a drain that was started.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;

public class PillIndicator : MonoBehaviour {
	public Text status;
	public Image bar;
	private Tweener tween;

	public void Run(Pill pill) {
		status.text = pill.message;
		bar.color = Color.white;
		bar.fillAmount = 1f;
		tween = bar.DOFillAmount(0f, pill.time);
	}

	private void OnDisable() {
		if (tween != null) {
			tween.Kill();
		}
	}
}
