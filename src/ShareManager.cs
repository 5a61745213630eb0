// skeleton: finished by the Customization work
using UnityEngine;

/// <summary>
/// Shares the picture of the avatar.
/// </summary>
public class ShareManager : Singleton<ShareManager>
{
	public Texture2D avatarTexture;

	public void ShareAvatar()
	{
	}
}
