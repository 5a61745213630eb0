using UnityEngine;

/// <summary>
/// Draws a player's avatar in the game: skin, colour, base, blings and the pointer arrow. The
/// colours follow UserAvatarController's rules: the default skin and the arrow take the colour
/// raised by 0.1, the stroke and the default base take the colour, other skins and bases are
/// drawn untinted.
/// </summary>
public class AvatarController : MonoBehaviour
{
	public SpriteRenderer skinSprite;
	public SpriteRenderer skinStrokeSprite;
	public SpriteRenderer baseSprite;
	public SpriteRenderer topBlingSprite;
	public SpriteRenderer middleBlingSprite;
	public SpriteRenderer bottomBlingSprite;
	public SpriteRenderer avatarArrowSprite;

	/// <summary>
	/// Shows the avatar again, e.g. after a revive, with the look it had.
	/// </summary>
	public void Initiate()
	{
		gameObject.SetActive(true);
	}

	/// <summary>
	/// The user's saved look; pointer shows the arrow.
	/// </summary>
	public void SetAvatar(bool pointer)
	{
		Draw(UserAvatarController.skinName, UserAvatarController.baseName, UserAvatarController.colorType);
		foreach (BlingType.Location location in Utility.EnumEnumerable<BlingType.Location>())
			SetBling(UserAvatarController.GetBling(location), location);
		avatarArrowSprite.gameObject.SetActive(pointer);
	}

	/// <summary>
	/// Another player's look on the default base, without blings until SetBling adds them.
	/// </summary>
	public void SetAvatar(string skinName, ColorType colorType)
	{
		Draw(skinName, SpriteManager.DEFAULT_BASE_NAME, colorType);
		foreach (BlingType.Location location in Utility.EnumEnumerable<BlingType.Location>())
			SetBling(null, location);
	}

	public void SetBling(Bling bling, BlingType.Location location)
	{
		switch (location)
		{
			case BlingType.Location.Top:
				topBlingSprite.SetBling(bling);
				break;
			case BlingType.Location.Middle:
				middleBlingSprite.SetBling(bling);
				break;
			default:
				bottomBlingSprite.SetBling(bling);
				break;
		}
	}

	void Draw(string skinName, string baseName, ColorType colorType)
	{
		Color color = ColorDataConst.ColorForType(colorType);
		Color raised = color + new Color(0.1f, 0.1f, 0.1f, 1);
		skinSprite.sprite = skinName.SkinSprite(false);
		skinSprite.color = skinName.Equals(SpriteManager.DEFAULT_SKIN_NAME) ? raised : Color.white;
		skinStrokeSprite.color = color;
		baseSprite.sprite = baseName.BaseSprite(false);
		baseSprite.color = baseName.Equals(SpriteManager.DEFAULT_BASE_NAME) ? color : Color.white;
		avatarArrowSprite.color = raised;
	}
}
