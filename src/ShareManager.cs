using UnityEngine;

/// <summary>
/// Shares the picture of the avatar that AvatarCameraController rendered last, through the
/// device's share sheet.
/// </summary>
public class ShareManager : Singleton<ShareManager>
{
	public Texture2D avatarTexture;

	public void ShareAvatar()
	{
		ShareSheet.ShareImage(avatarTexture);
	}
}
