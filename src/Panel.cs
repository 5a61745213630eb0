using UnityEngine;

/// <summary>
/// A menu panel that screens show and hide. Nothing is drawn here, so a panel appears and goes at
/// once; animated only says whether Unity would slide it.
/// </summary>
public class Panel : MonoBehaviour
{
	public bool isVisible { get; private set; } = true;

	public void Show(bool animated = true) {
		gameObject.SetActive(true);
		isVisible = true;
	}

	public void Hide(bool animated = true) {
		isVisible = false;
		gameObject.SetActive(false);
	}
}
