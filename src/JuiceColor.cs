/*
 * An effect that, when executed, recolors its image with the color of a random color type, and
 * does nothing if no image is set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JuiceColor : Juice {
// INSPECTOR
	public Image sprite;

// FUNCTIONS

	protected override void Awake() {
		base.Awake();
	}

	protected override void Start() {
		base.Start();
	}

	public override void Execute () {
		if (sprite != null)
			sprite.color = ColorDataConst.Color(ColorTypeUtility.RandomColorType());
	}
}
