/*
 * Loads skin sprites from Resources once, in Awake, into a name-keyed dictionary, serving lookups
 * that fall back to the default skin and random skin names.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

public class SkinManager : Singleton<SkinManager> {
	
	public Dictionary<String, Sprite> skins;

	protected SkinManager() {
	}
	
	public static String DEFAULT_SKIN_NAME = "defaultSkin";
	public static String SKIN_DIRECTORY = "Skins";
	
	// initialize the singleton instance
	private void Awake() {
		skins = new Dictionary<String, Sprite> ();
		LoadSkins ();
	}
	
	void Start () {
	}
	
	private void LoadSkins() {
		Sprite defaultSprite = Resources.Load (DEFAULT_SKIN_NAME, typeof(Sprite)) as Sprite;
		skins.Add (DEFAULT_SKIN_NAME, defaultSprite);
		
		Object[] otherSkins = Resources.LoadAll (SKIN_DIRECTORY, typeof(Sprite));
		foreach (Object otherSkin in otherSkins) {
			Sprite otherSprite = otherSkin as Sprite;
			// A skin named defaultSkin or a repeated name makes Add throw and stops loading.
			skins.Add (otherSprite.name, otherSprite);
		}
	}
	
	public Sprite GetSprite(String name) {
		
		if (name != null && skins.ContainsKey (name)) {
			return skins.ValueAtOrDefault (name);
		} else {
			return skins.ValueAtOrDefault (DEFAULT_SKIN_NAME);
		}
	}
	
	public String GetRandomName() {
		// Draws from every key, the default included, with no exclusion or bias toward the
		// default.
		return skins.Keys.RandomOne ();
	}
	
}
