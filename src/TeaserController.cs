// skeleton: finished by the Customization work
using UnityEngine;

/// <summary>
/// A popup showing the avatar picture: the little one after each change of look, the big one
/// before sharing.
/// </summary>
public class TeaserController : MonoBehaviour
{
	public void ShowTeaserOnChange()
	{
	}

	public void ShowTeaserForAvatar()
	{
	}
}
