// skeleton: finished by the Customization work
using UnityEngine;

/// <summary>
/// Sprite look-ups by name; menu is true for the menu sprite and false for the in-game one.
/// </summary>
public static class SpriteManagerExtension
{
	public static Sprite SkinSprite(this string skinName, bool menu)
	{
		return null;
	}

	public static Sprite BaseSprite(this string baseName, bool menu)
	{
		return null;
	}

	public static Sprite BlingSprite(this string spriteName, bool menu)
	{
		return null;
	}
}
