/*
 * Plays two floating popups on game events: a text halo for a gain and a check image. Each call
 * resets the popup, holds it opaque for 0.25s, fades it over 0.75s while sliding it 100 units up
 * in 1s, then hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using I2.Loc;

public class HaloUIController : MonoBehaviour {
// INSPECTOR
	public Text playerHalo;
	public Image checkHalo;
// PRIVATE
	private Tweener playerHaloTween;
	private Tweener checkHaloTween;

// FUNCTIONS

	private void OnShowPlayerHalo(int value = -1) {
		// Completing the previous move fires its hide callback now, before the popup is shown
		// again below, rather than during the new popup.
		if (playerHaloTween != null)
			playerHaloTween.Complete();
		// A value of 0 or more shows '+N' with the blocks label, e.g. 3 gives '+3 ' then the
		// translation; the default -1, or any negative, shows '+1' with the kill label.
		if (value >= 0)
			playerHalo.text = "+" + value.ToString() + " " + LocalizationManager.GetTranslation("playerhalo/blocks", true);
		else
			playerHalo.text = "+1 " + LocalizationManager.GetTranslation("playerhalo/kill", true);
		playerHalo.gameObject.SetActive(true);
		RectTransform haloRT = playerHalo.gameObject.GetComponent<RectTransform>();
		haloRT.anchoredPosition = new Vector2(0f, 0f);
		haloRT.DOKill(true);
		// Kills the last popup's fade and resets alpha to opaque at once, since it may have ended
		// faded out.
		playerHalo.DOKill();
		playerHalo.DOFade(1f, 0f);
		playerHalo.DOFade(0f, 0.75f).SetDelay(0.25f);
		playerHaloTween = haloRT.DOAnchorPos(new Vector2(0f, 100f), 1f).OnComplete(()=>playerHalo.gameObject.SetActive(false));
	}

	private void OnShowCheckHalo() {
		if (checkHaloTween != null)
			checkHaloTween.Complete();
		checkHalo.gameObject.SetActive(true);
		RectTransform haloRT = checkHalo.gameObject.GetComponent<RectTransform>();
		haloRT.anchoredPosition = new Vector2(0f, 65f);
		haloRT.DOKill(true);
		checkHalo.DOKill();
		checkHalo.DOFade(1f, 0f);
		checkHalo.DOFade(0f, 0.75f).SetDelay(0.25f);
		checkHaloTween = haloRT.DOAnchorPos(new Vector2(0f, 165f), 1f).OnComplete(()=>checkHalo.gameObject.SetActive(false));
	}

	private void OnEnable() {
		GameManager.onShowPlayerHalo += OnShowPlayerHalo;
		GameManager.onShowCheckHalo += OnShowCheckHalo;
	}

	private void OnDisable() {
		GameManager.onShowPlayerHalo -= OnShowPlayerHalo;
		GameManager.onShowCheckHalo -= OnShowCheckHalo;
	}
}
