using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class JuicePop : Juice {
// INSPECTOR
	public bool overrideRandomDelay = false;
	public float overrideDelayTime = 0.25f;
// CONST
	static float startScale = 0.925f;
// FUNCTIONS

	protected override void Awake() {
		base.Awake();
	}

	protected override void Start() {
		base.Start();
	}

	public override void Execute () {
		float delayTime = overrideRandomDelay ? overrideDelayTime : Random.Range(0.1f, 0.25f);
		// Starts at 92.5% of the original size. For example, a scale of 2 starts at 1.85.
		gameObject.transform.localScale = new Vector3(originalScale.x * startScale, originalScale.y * startScale, originalScale.z * startScale);
		Sequence sequence = DOTween.Sequence();
		// Each axis returns to its original scale. The random 0.1–0.25s lead-in staggers pops that
		// start together.
		sequence.Append(gameObject.transform.DOScale(originalScale, 0.4f).SetEase(Ease.OutElastic)).PrependInterval(delayTime);
	}
}
