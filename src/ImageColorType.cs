/*
 * Holds one ColorType chosen in the inspector and has no behavior of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ImageColorType : MonoBehaviour {
// INSPECTOR
	public ColorType color;
}
