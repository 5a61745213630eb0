using UnityEngine;

/// <summary>
/// Hides its own object as soon as it starts.
/// </summary>
public class EditorOnlyUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
		gameObject.SetActive (false);
	}
}
