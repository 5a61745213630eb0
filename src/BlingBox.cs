/*
 * Models a reward box as a finite state machine that moves through Ready, Sending, Sent, Opened
 * and Accepted, with one state object for each stage. Each public action is forwarded to the
 * current state object. That object returns false when the action does not apply in that stage,
 * and otherwise changes the box's state itself. The state, deliveredAt and blings readers run the
 * machine's update first, so a Sending box whose delivery time has passed becomes Sent as soon as
 * it is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;

public class BlingBox
{
	[DefaultValue(States.Ready)]
	public enum States {
		Ready,
		Sending,
		Sent,
		Opened,
		Accepted,
	}
	
	public enum Types {
		Regular,
		Big,
		Bigazz,
	}

	public enum RewardTypes {
		None,
		Recipe1,
		Recipe2,
	}

	/// <summary>
	/// The state objects hold the data kept per box: the delivery time in Sending, the rolled
	/// blings in Sent and the reopen flag in Opened.
	/// </summary>
	FiniteStateMachine<BlingBox,States,BlingBoxState> FSM;
	BlingBoxState_Ready stateReady;
	BlingBoxState_Sending stateSending;
	BlingBoxState_Sent stateSent;
	BlingBoxState_Opened stateOpened;
	BlingBoxState_Accepted stateAccepted;

	public readonly Types type;

	public readonly RewardTypes rewardType;

	public readonly bool purchased;

	#region constructor

	/// <summary>
	/// A new box starts Ready, or goes straight to Sent when it was purchased or its type needs
	/// zero hours. Entering Sent rolls the blings at once.
	/// </summary>
	public BlingBox(Types type, RewardTypes rewardType = RewardTypes.None, bool purchased = false)
	{
		this.rewardType = rewardType;
		this.type = type;

		InitializeFSM (null);

		this.purchased = purchased;

		state = States.Ready;
		if (purchased || hoursToOpen == 0) {
			state = States.Sent;
		}
	}

	/// <summary>
	/// Restores a saved box. The saved state is set directly, and Update then lets a Sending box
	/// whose time has passed move on to Sent.
	/// </summary>
	public BlingBox(Types type, DateTime? deliveredAt, BlingBox.States state, Bling[] blings, bool didReopen, RewardTypes rewardType, bool purchased)
	{
		this.rewardType = rewardType;
		this.type = type;

		InitializeFSM (deliveredAt, blings, didReopen);

		this.purchased = purchased;

		this.state = state;
		Update ();
	}

	/// <summary>
	/// The state setter goes through FSM, so both constructors must call this before they assign
	/// any state.
	/// </summary>
	void InitializeFSM (DateTime? deliveredAt, Bling[] blings = null, bool didReopen = false) {
		FSM = new FiniteStateMachine<BlingBox,States,BlingBoxState>(this);

		stateReady = new BlingBoxState_Ready ();
		stateSending = new BlingBoxState_Sending (deliveredAt);
		stateSent = new BlingBoxState_Sent (blings);
		stateOpened = new BlingBoxState_Opened (didReopen);
		stateAccepted = new BlingBoxState_Accepted ();

		FSM.RegisterState (stateReady);
		FSM.RegisterState (stateSending);
		FSM.RegisterState (stateSent);
		FSM.RegisterState (stateOpened);
		FSM.RegisterState (stateAccepted);
	}

	#endregion

	public override string ToString ()
	{
		return string.Format ("[BlingBox: numberOfBlings={0}, blings={1}, state={2}, hoursToOpen={3}, deliveredAt={4}]", numberOfBlings, blings, state, hoursToOpen, deliveredAt);
	}


	#region attributes

	public States state {
		get {
			Update ();
			return FSM.CurrentStateID;
		}
		set {
			FSM.ChangeState (value);
		}
	}


	public bool didReopen {
		get { return stateOpened.didReopen; }
	}

	#endregion

	#region static atributes

	[JsonIgnore]
	public int hoursToOpen {
		get { return BlingFactory.HoursToOpen (type); }
	}

	[JsonIgnore]
	public int numberOfBlings {
		get { return BlingFactory.NumberOfBlings (type); }
	}

	#endregion atributtes

	#region behaviour atributes

	public DateTime? deliveredAt {
		get {
			Update ();
			return stateSending.deliveredAt;
		}
	}

	[JsonIgnore]
	public int minutesLeft {
		get {
			// A box that is not yet unlocked reports the full wait from GameSettings rather than a
			// countdown.
			if (state == BlingBox.States.Ready) {
				return GameSettings.blingWaitTime;
			}

			TimeSpan timeleft = deliveredAt.GetValueOrDefault() - DateTime.UtcNow;
			// The cast truncates toward zero, so 90.7 minutes left gives 90.
			return (int) timeleft.TotalMinutes;
		} 
	}

	[JsonIgnore]
	public int gemsToOpen {
		get { return BlingFactory.CostForTime (minutesLeft); }
	}

	[JsonIgnore]
	public bool CanOpenWithGems {
		get { return GameManager.Instance.model.gems >= gemsToOpen; }
	}

	public Bling[] blings {
		get {
			Update ();
			return stateSent.blings;
		}
	}

	#endregion behaviour attributes

	#region actions

	void Update() {
		FSM.Update ();
	}

	public bool Unlock() {
		return FSM.CurrentState.Unlock();
	}

	public bool ReduceTime(int value) {
		return FSM.CurrentState.ReduceTime (value);
	}

	public bool OpenWithGems() {
		if (!CanOpenWithGems) {
			return false;
		}

		// The price is taken before the box opens, since an opened box has no time left to pay for.
		int gems = gemsToOpen;
		// When the state refuses, nothing is spent and the box is logged as an error.
		if (!FSM.CurrentState.OpenWithGems ()) {
			CustomDebug.LogError("incorrect state when OpenWithGems: " + this);
			return false;
		}

		GameManager.Instance.SpendGems (gems, "openblingbox", "default");
		return true;
	}

	public bool Open() {
		return FSM.CurrentState.Open ();
	}

	public bool Reopen() {
		return FSM.CurrentState.Reopen ();
	}

	public bool Accept() {
		return FSM.CurrentState.Accept ();
	}

	public bool ForceAccept() {
		return FSM.CurrentState.ForceAccept ();
	}

	#endregion
}
