/*
 * Defines the state objects of the box machine. The base class gives every action a false default,
 * plus an Action helper that saves the reward model and returns true. Each stage overrides only
 * the actions it allows and moves the box by assigning entity.state. Several overrides chain
 * through the box into the next stage's action: OpenWithGems goes from Ready or Sending to Sent
 * and then calls Open, and Reopen goes back to Sent and opens again. Sending fixes the delivery
 * time on entry, and Sent rolls the blings on entry.
 */
using System;
using System.Linq;

/// <summary>
/// Per-type settings pairing a bling count with the hours needed to open; the hours default to
/// zero.
/// </summary>
public class BlingBoxData
{
	public readonly int numberOfBlings;
	public readonly int hoursToOpen;

	public BlingBoxData (int numberOfBlings, int hoursToOpen = 0)
	{
		this.numberOfBlings = numberOfBlings;
		this.hoursToOpen = hoursToOpen;
	}
}

public abstract class BlingBoxState : FSMState<BlingBox,BlingBox.States>
{
	#region constructor

	protected BlingBoxState () {
	}

	#endregion

	#region public actions
	public virtual void PostAction() {
		RewardController.model.Save ();
	}
	/// <summary>
	/// Each successful action ends here after its state change, so the save happens once the box
	/// has moved.
	/// </summary>
	public bool Action() {
		PostAction ();
		return true;
	}
	public virtual bool Unlock() {
		return false;
	}
	public virtual bool ReduceTime(int value) {
		return false;
	}
	public virtual bool Open() {
		return false;
	}
	public virtual bool OpenWithGems() {
		return false;
	}
	public virtual bool Reopen() {
		return false;
	}
	public virtual bool Accept() {
		return false;
	}
	public virtual bool ForceAccept() {
		return false;
	}
	#endregion
}

public class BlingBoxState_Ready : BlingBoxState {

	public BlingBoxState_Ready () {
	}

	#region implements abstract

	public override BlingBox.States stateID {
		get {
			return BlingBox.States.Ready;
		}
	}

	#endregion implements abstract

	public override bool Unlock() {
		AnalyticsManager.LogEvent ("BlingBoxUnlocked", new System.Collections.Generic.Dictionary<string, string> {
			{ "Type",entity.type.ToString() }
		});
		AnalyticsManager.LogGAEvent ("BlingBoxUnlocked", (int) entity.type);

		entity.state = BlingBox.States.Sending;
		return Action ();
	}

	/// <summary>
	/// Skips Sending entirely, so no delivery time is ever set for this box.
	/// </summary>
	public override bool OpenWithGems() {
		entity.state = BlingBox.States.Sent;
		return entity.Open ();
	}
}

public class BlingBoxState_Sending : BlingBoxState {

	public DateTime? deliveredAt {
		get;
		private set;
	}

	public BlingBoxState_Sending (DateTime? deliveredAt = null) {
		this.deliveredAt = deliveredAt;
	}

	#region implements abstract

	public override BlingBox.States stateID {
		get {
			return BlingBox.States.Sending;
		}
	}

	#endregion implements abstract

	/// <summary>
	/// A restored delivery time is kept. Only a first entry sets one: for example, a 3-hour type
	/// unlocked at 10:00 UTC gets 13:00 UTC.
	/// </summary>
	public override void Enter() {
		if (deliveredAt == null) {
			deliveredAt = DateTime.UtcNow.AddHours (entity.hoursToOpen);
		}
	}

	public override void Execute()
	{
		// Runs on every box update; once the time is no longer in the future, the box moves to
		// Sent.
		if (deliveredAt.Value.IsFuture ()) {
			return;
		}

		entity.state = BlingBox.States.Sent;
	}

	/// <summary>
	/// A value of 30 moves 13:00 to 12:30, then checks whether delivery has arrived. It returns
	/// true even if the box is still Sending.
	/// </summary>
	public override bool ReduceTime(int value) {
		deliveredAt = deliveredAt.Value.AddMinutes (-value);
		Execute ();
		return Action ();
	}

	public override bool OpenWithGems() {
		entity.state = BlingBox.States.Sent;
		return entity.Open ();
	}
}

public class BlingBoxState_Sent : BlingBoxState {

	/// <summary>
	/// Rolls numberOfBlings blings. Picks for the reward type's fixed rarity counts come first and
	/// stop once the count is reached; random fills then make up the rest, and each fill is redrawn
	/// until it differs from those already chosen.
	/// </summary>
	System.Collections.Generic.IEnumerable<Bling> NewBlings() {
		var returnedBlings = new System.Collections.Generic.HashSet<Bling> ();

		if (entity.rewardType != BlingBox.RewardTypes.None) {
			foreach (var rarityCount in BlingFactory.blingRewardConst [entity.rewardType]) {
				foreach (var bling in BlingFactory.RandomBlings (rarityCount.Key, rarityCount.Value)) {
					yield return bling;

					returnedBlings.Add (bling);
					if (returnedBlings.Count >= entity.numberOfBlings) {
						break;
					}
				}
				if (returnedBlings.Count >= entity.numberOfBlings) {
					break;
				}
			}
		}

		// Starts from the number already chosen, so a box of 5 with 3 reward picks draws 2 more.
		for (int i = returnedBlings.Count; i < entity.numberOfBlings; i++) {
			var bling = BlingFactory.RandomBling ();
			while (returnedBlings.Contains (bling)) {
				bling = BlingFactory.RandomBling ();
			}

			returnedBlings.Add (bling);
			yield return bling;
		}
	}

	public Bling[] blings {
		get;
		private set;
	}

	public BlingBoxState_Sent (Bling[] blings) {
		this.blings = blings;
	}

	#region implements abstract

	public override BlingBox.States stateID {
		get {
			return BlingBox.States.Sent;
		}
	}

	#endregion implements abstract

	public override void Enter()
	{
		// A box restored from the save keeps its blings; a new or reopened box rolls new ones.
		if (blings == null || entity.didReopen)
			blings = NewBlings ().Shuffle ().ToArray (); 
	}

	public override bool Open() {
		entity.state = BlingBox.States.Opened;
		return Action ();
	}

	/// <summary>
	/// Passes through Opened without saving, then accepts there, so the whole chain saves once.
	/// </summary>
	public override bool ForceAccept() {
		entity.state = BlingBox.States.Opened;
		return entity.ForceAccept ();
	}
}

public class BlingBoxState_Opened : BlingBoxState {

	public bool didReopen {
		get;
		private set;
	}

	public BlingBoxState_Opened (bool didReopen = false) {
		this.didReopen = didReopen;
	}

	#region implements abstract

	public override BlingBox.States stateID {
		get {
			return BlingBox.States.Opened;
		}
	}

	#endregion implements abstract

	public override bool Accept() {
		CustomDebug.Log ("Accepted Blings ----------------------------------------------------");
		// Only the blings that Acquire returns are turned into gems; afterwards the box moves to
		// Accepted.
		foreach (var b in InventoryController.Acquire(entity.blings)) {
			GameManager.Instance.DepositGems (BlingFactory.GemsForBling (b), 0, "blingbox", false);
		}

		entity.state = BlingBox.States.Accepted;
		return Action ();
	}

	public override bool Reopen() {
		if (didReopen) {
			return false;
		}

		// The flag must be set before going back to Sent, so that Sent's Enter sees it and rolls
		// new blings before Open moves the box to Opened again.
		didReopen = true;
		entity.state = BlingBox.States.Sent;
		return entity.Open ();
	}

	public override bool ForceAccept() {
		return Accept ();
	}
}

public class BlingBoxState_Accepted : BlingBoxState {

	public BlingBoxState_Accepted () {
	}

	#region implements abstract

	public override BlingBox.States stateID {
		get {
			return BlingBox.States.Accepted;
		}
	}

	#endregion implements abstract

	public override void Enter() {
		// Runs on each entry to Accepted and reports the box to the reward controller.
		RewardController.OnBlingBoxAccepted (entity);
	}
}
