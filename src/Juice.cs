/*
 * Base for effects run through Execute; Awake records local scale and position so subclasses can
 * return to them.
 */
using UnityEngine;

public abstract class Juice : MonoBehaviour {
// PROTECTED
	protected Vector3 originalScale;
	protected Vector3 originalPosition;

// FUNCTIONS

	protected virtual void Awake() {
		originalScale = transform.localScale;
		originalPosition = transform.localPosition;
	}

	protected virtual void Start() { }

	public abstract void Execute();
}
