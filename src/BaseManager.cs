/*
 * Loads base sprites from Resources once, in Awake, into a name-keyed dictionary, then serves
 * lookups that fall back to the default base and picks random base names.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

public class BaseManager : Singleton<BaseManager> {

	public Dictionary<String, Sprite> bases;

	protected BaseManager() {
	}

	public static String DEFAULT_BASE_NAME = "defaultBase";
	public static String BASE_DIRECTORY = "Bases";

	// initialize the singleton instance
	private void Awake() {
		bases = new Dictionary<String, Sprite> ();
		LoadBases ();
	}

	void Start () {
	}

	private void LoadBases() {
		Sprite defaultSprite = Resources.Load (DEFAULT_BASE_NAME, typeof(Sprite)) as Sprite;
		bases.Add (DEFAULT_BASE_NAME, defaultSprite);

		Object[] otherBases = Resources.LoadAll (BASE_DIRECTORY, typeof(Sprite));
		foreach (Object otherBase in otherBases) {
			Sprite otherSprite = otherBase as Sprite;
			// Dictionary.Add throws on a repeated key, so a Bases sprite named defaultBase, or two
			// sharing a name, halts loading.
			bases.Add (otherSprite.name, otherSprite);
		}
	}
	
	public Sprite GetSprite(String name) {

		if (name != null && bases.ContainsKey (name)) {
			return bases.ValueAtOrDefault (name);
		} else {
			return bases.ValueAtOrDefault (DEFAULT_BASE_NAME);
		}
	}

	public String GetRandomName(String ignoreName, float defaultThreshold=0.1f) {
		// Any roll above defaultThreshold returns the default, so with 0.1 about nine calls in ten
		// give defaultBase.
		if (UnityEngine.Random.Range (0f, 1f) > defaultThreshold) {
			return DEFAULT_BASE_NAME;
		}

		String name = bases.Keys.RandomOne ().ToString ();
		// The Count check stops endless rerolling when only one name exists.
		while (name == ignoreName && bases.Count > 1) {
			name = bases.Keys.RandomOne ().ToString ();
		}
		return name;
	}

}
