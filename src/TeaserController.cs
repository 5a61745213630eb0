using UnityEngine;
using DG.Tweening;

/// <summary>
/// A popup showing the avatar picture: the little one after each change of look, the big one
/// before sharing. Each shows for showSeconds.
/// </summary>
public class TeaserController : MonoBehaviour
{
	public float showSeconds = 2f;

	Sequence hiding;

	public void ShowTeaserOnChange()
	{
		Show();
	}

	public void ShowTeaserForAvatar()
	{
		Show();
	}

	/// <summary>
	/// A new change restarts the time, so the teaser hides showSeconds after the last one.
	/// </summary>
	void Show()
	{
		gameObject.SetActive(true);
		if (hiding != null)
			hiding.Kill();
		hiding = DOTween.Sequence().PrependInterval(showSeconds).AppendCallback(() => gameObject.SetActive(false));
	}
}
