using UnityEngine;

/// <summary>
/// The gacha screen, shown and hidden by GachaRootController.
/// </summary>
public class GachaController : MonoBehaviour
{
	public void Show()
	{
		gameObject.SetActive(true);
	}

	public void Hide()
	{
		gameObject.SetActive(false);
	}
}
