// skeleton: finished by the Customization work
using UnityEngine;

/// <summary>
/// The sprites of skins, bases and blings, found by name.
/// </summary>
public class SpriteManager : Singleton<SpriteManager>
{
	public const string DEFAULT_SKIN_NAME = "defaultSkin";
	public const string DEFAULT_BASE_NAME = "defaultBase";

	public Sprite GetBlingSprite(string spriteName)
	{
		return null;
	}

	public string GetRandomSkinName(string ignoreName, float defaultThreshold)
	{
		return DEFAULT_SKIN_NAME;
	}
}
