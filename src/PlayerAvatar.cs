/*
 * Mirrors the user's avatar from UserAvatarController's static state: skin sprite and colors plus
 * three bling images. Start applies all of it once; while enabled, each of the four update events
 * refreshes only its own part. Events raised while the component is disabled are missed, since
 * OnEnable subscribes without refreshing.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlayerAvatar : MonoBehaviour {
	public Image skin;
	public Image skinStroke;
	public Image topBling;
	public Image middleBling;
	public Image bottomBling;

	void Start() {
		OnUpdateAll();
	}

	private void OnSkinUpdate() {
		skin.sprite = UserAvatarController.skinSprite;
		skin.color = UserAvatarController.skinColor;
		skinStroke.color = UserAvatarController.skinStrokeColor;
	}

	private void OnTopBlingUpdate() {
		topBling.SetBling(UserAvatarController.topBling);
	}

	private void OnMiddleBlingUpdate() {
		middleBling.SetBling(UserAvatarController.middleBling);
	}

	private void OnBottomBlingUpdate() {
		bottomBling.SetBling(UserAvatarController.bottomBling);
	}

	/// <summary>
	/// Makes the same assignments as the four single-part handlers together.
	/// </summary>
	private void OnUpdateAll() {
		skin.sprite = UserAvatarController.skinSprite;
		skin.color = UserAvatarController.skinColor;
		skinStroke.color = UserAvatarController.skinStrokeColor;
		topBling.SetBling(UserAvatarController.topBling);
		middleBling.SetBling(UserAvatarController.middleBling);
		bottomBling.SetBling(UserAvatarController.bottomBling);
	}

	private void OnEnable() {
		UserAvatarController.onSkinUpdate += OnSkinUpdate;
		UserAvatarController.onTopBlingUpdate += OnTopBlingUpdate;
		UserAvatarController.onMiddleBlingUpdate += OnMiddleBlingUpdate;
		UserAvatarController.onBottomBlingUpdate += OnBottomBlingUpdate;
	}

	private void OnDisable() {
		UserAvatarController.onSkinUpdate -= OnSkinUpdate;
		UserAvatarController.onTopBlingUpdate -= OnTopBlingUpdate;
		UserAvatarController.onMiddleBlingUpdate -= OnMiddleBlingUpdate;
		UserAvatarController.onBottomBlingUpdate -= OnBottomBlingUpdate;
	}
}
