using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The sprites of skins, bases and blings, found by name. It loads the Resources folders as
/// SkinManager and BaseManager did, the defaults included (they live in their folders).
/// </summary>
public class SpriteManager : Singleton<SpriteManager>
{
	public const string DEFAULT_SKIN_NAME = "defaultSkin";
	public const string DEFAULT_BASE_NAME = "defaultBase";
	public const string SKIN_DIRECTORY = "Skins";
	public const string BASE_DIRECTORY = "Bases";
	public const string BLING_DIRECTORY = "Bling";

	Dictionary<string, Sprite> skins;
	Dictionary<string, Sprite> bases;
	Dictionary<string, Sprite> blings;

	protected SpriteManager() {
	}

	private void Awake() {
		skins = LoadSprites(SKIN_DIRECTORY);
		bases = LoadSprites(BASE_DIRECTORY);
		blings = LoadSprites(BLING_DIRECTORY);
	}

	static Dictionary<string, Sprite> LoadSprites(string directory) {
		Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
		foreach (Object item in Resources.LoadAll(directory, typeof(Sprite))) {
			Sprite sprite = item as Sprite;
			sprites.Add(sprite.name, sprite);
		}
		return sprites;
	}

	/// <summary>
	/// An unknown or null name gives the default skin, as SkinManager.GetSprite did.
	/// </summary>
	public Sprite GetSkinSprite(string name) {
		return (name == null ? null : skins.ValueAtOrDefault(name)) ?? skins.ValueAtOrDefault(DEFAULT_SKIN_NAME);
	}

	public Sprite GetBaseSprite(string name) {
		return (name == null ? null : bases.ValueAtOrDefault(name)) ?? bases.ValueAtOrDefault(DEFAULT_BASE_NAME);
	}

	/// <summary>
	/// Blings have no default: an unknown name gives null.
	/// </summary>
	public Sprite GetBlingSprite(string spriteName) {
		return spriteName == null ? null : blings.ValueAtOrDefault(spriteName);
	}

	/// <summary>
	/// As BaseManager.GetRandomName: the default name when the draw exceeds the threshold (35% of
	/// the time for 0.65), otherwise any skin name other than ignoreName.
	/// </summary>
	public string GetRandomSkinName(string ignoreName, float defaultThreshold) {
		if (Random.Range(0f, 1f) > defaultThreshold) {
			return DEFAULT_SKIN_NAME;
		}

		string name = skins.Keys.RandomOne();
		while (name == ignoreName && skins.Count > 1) {
			name = skins.Keys.RandomOne();
		}
		return name;
	}
}
