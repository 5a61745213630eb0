/*
 * A Unity debug panel that drives one box through its actions. Create builds a box of the
 * dropdown's type with a Recipe2 reward. Each action button calls the matching box action, and
 * Refresh then redraws the labels. The per-frame Update shows the countdown to delivery.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class BlingBoxTest : MonoBehaviour
{
	public Dropdown BlingBoxTypeOption;
	public Text textType;
	public Text textState;
	public Text textDeliveredAt;
	public Text textBlings;
	public Text textTimeLeft;
	public Text textDidReopen;

	BlingBox blingbox;

	public void Create () {
		// The dropdown's caption text is parsed as the box type name.
		var type = BlingBoxTypeOption.captionText.text.ToEnum<BlingBox.Types> ();
		blingbox = new BlingBox (type, BlingBox.RewardTypes.Recipe2, false);

		Refresh ();
	}
	public void Clear () {
		InventoryController.Clear ();
	}
	public void Unlock () {
		if (blingbox == null) {
			return;
		}

		blingbox.Unlock ();
		Refresh ();
	}
	public void ReduceTime () {
		if (blingbox == null) {
			return;
		}

		blingbox.ReduceTime (30);
		Refresh ();
	}
	public void Open () {
		if (blingbox == null) {
			return;
		}

		blingbox.Open ();
		Refresh ();
	}
	public void Reopen () {
		if (blingbox == null) {
			return;
		}

		blingbox.Reopen ();
		Refresh ();
	}
	public void Accept () {
		if (blingbox == null) {
			return;
		}

		blingbox.Accept ();
		Refresh ();
	}

	public void Refresh () {
		if (blingbox == null) {
			return;
		}

		textType.text = blingbox.type.ToString();
		textState.text = blingbox.state.ToString();
		textDeliveredAt.text = blingbox.deliveredAt.ToString();

		// Blings stay null until the box first reaches Sent.
		if (blingbox.blings == null) {
			textBlings.text = null;
		} else {
			// Each bling shows its rarity, location, color and sprite name joined with dashes, one
			// bling per line.
			textBlings.text = blingbox.blings.Select (b => string.Format ("{0}-{1}-{2}-{3}", b.type.rarity, b.type.location, b.colorType, b.type.spriteName)).ToString ("\n");
		}

		textDidReopen.text = blingbox.didReopen.ToString();
	}

	void Update () {
		if (blingbox == null || !blingbox.deliveredAt.HasValue) {
			return;
		}

		// A delivery time that has passed shows zeros instead of a negative countdown.
		if (!blingbox.deliveredAt.Value.IsFuture ()) {
			textTimeLeft.text = "0:00:00";
			return;
		}

		TimeSpan timeLeft = blingbox.deliveredAt.Value - DateTime.UtcNow;
		// Hours are unpadded while minutes and seconds take two digits, for example 1:05:09.
		textTimeLeft.text = string.Format ("{0}:{1:00}:{2:00}", timeLeft.Hours, timeLeft.Minutes, timeLeft.Seconds);
	}
}

/// <summary>
/// A roulette entry pairing a gem amount with its probability; rouletteProbability exposes that
/// probability as the weight.
/// </summary>
public class BlingData : IRouletteData {

	public int gems;
	public float probability;

	public BlingData(float probability, int gems) {
		this.probability = probability;
		this.gems = gems;
	}

	public float rouletteProbability {
		get {return probability; }
	}
}
