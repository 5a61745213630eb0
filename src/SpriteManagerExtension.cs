using UnityEngine;

/// <summary>
/// Sprite look-ups by name through SpriteManager; menu is true for the menu sprite and false for
/// the in-game one. One set of sprites ships in Resources, so both give the same sprite.
/// </summary>
public static class SpriteManagerExtension
{
	public static Sprite SkinSprite(this string skinName, bool menu)
	{
		return Singleton<SpriteManager>.Instance.GetSkinSprite(skinName);
	}

	public static Sprite BaseSprite(this string baseName, bool menu)
	{
		return Singleton<SpriteManager>.Instance.GetBaseSprite(baseName);
	}

	public static Sprite BlingSprite(this string spriteName, bool menu)
	{
		return Singleton<SpriteManager>.Instance.GetBlingSprite(spriteName);
	}
}
