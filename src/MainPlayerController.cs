/*
 * Adapts PlayerController for the local player: it relays the base class's score, kill,
 * leaderboard, pill, win and block-capture hooks to public Action events, and passes this object
 * to MissionFactory and RewardController. Initiate has to run first. It fetches
 * KillsWithinTimeFSM, starts the session stopwatch, resets GameManager's per-game counters and
 * registers those listeners. On death, KillByEmp puts the player in Limbo and waits for a continue
 * decision. OnTerminateContinue then either revives the player at a random homebase cell or
 * finishes the death through KillBy. Terminated_Enter saves the final stats and turns them into a
 * coin reward.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Analytics;
using InControl;
using DG.Tweening;
using System.Linq;
using System;

public class MainPlayerController : PlayerController {
	/// <summary>
	/// Every event starts as an empty delegate, so it can be invoked without a null check even when
	/// nothing is subscribed.
	/// </summary>
	public Action<MainPlayerController> onBlocksCaptured = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onHomebaseIncrease = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onKillsUpdate = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onKillsOutsideUpdate = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onKillsInsideUpdate = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onKillsWithinTime = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onScoreUpdate = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onOutsideUpdate = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onPillAcquired = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onLeaderboardPlacementUpdate = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onLeaderboardFirstUpdate = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onWin = delegate (MainPlayerController a) {};
	public Action<MainPlayerController> onEnemyBlocksCaptured = delegate(MainPlayerController a) {};
	public Action<MainPlayerController> onKillsByOccupation = delegate(MainPlayerController a) {};
	/// <summary>
	/// Stays null until Initiate runs. OnKillsUpdate checks for null, but killsWithinTime and the
	/// subscribe/unsubscribe methods do not.
	/// </summary>
	private KillsWithinTimeFSM killsWithinTimeFSM;
	#region implemented abstract members of PlayerController
	public override bool isMainPlayer {
		get {
			return true;
		}
	}
	public override PlayerController.Type type {
		get {
			return PlayerController.Type.Main;
		}
	}
	public override int minimumHexDistance {
		get {
			return minimumHexBetweenMainPlayer;
		}
	}
	public override string baseName {
		get {
			// Fetched from UserAvatarController on the first read while empty, then cached.
			if (_baseName.IsNullOrEmpty()) {
				_baseName = UserAvatarController.baseName;
			}
			return _baseName;
		}
	}
	protected override void OnScoreUpdate() {
		base.OnScoreUpdate();
		// Passes 0 for elapsed seconds; only Terminated_Enter saves the real session time.
		Singleton<GameManager>.Instance.SaveStats(score, percentage, blocks, kills, 0d);
		onScoreUpdate(this);
	}
	protected override void OnKillsUpdate() {
		base.OnKillsUpdate();
		Singleton<GameManager>.Instance.ShowPlayerHalo(-1);
		onKillsUpdate(this);
		if (killsWithinTimeFSM != null) {
			killsWithinTimeFSM.OnKill();
		}
	}
	protected override void OnKillsOutsideUpdate() { 
		base.OnKillsOutsideUpdate ();
		onKillsOutsideUpdate(this); 
	}
	protected override void OnKillsInsideUpdate() { 
		base.OnKillsInsideUpdate ();
		onKillsInsideUpdate(this); 
	}
	public override void Outside_Update ()
	{
		base.Outside_Update ();
		onOutsideUpdate(this);
	}
	protected override void OnPillAcquired() { 
		onPillAcquired(this);
	}
	protected override void OnLeaderboardPlacementUpdate() { 
		onLeaderboardPlacementUpdate(this);
		// The first-place event fires after the general placement event, on every placement update
		// that reports place 1.
		if (leaderboardPlace == 1)
			OnLeaderboardFirstUpdate();
	}
	private void OnLeaderboardFirstUpdate() { 
		onLeaderboardFirstUpdate(this);
	}
	public override void Won ()
	{
		// Listeners are notified before base.Won runs.
		onWin (this);
		base.Won ();
	}
	public int blocksCaptured { get; private set; }
	protected override void OnBlocksCaptured (int blocks)
	{
		// Stores the count passed in rather than adding to it, unlike enemyBlocksCaptured and
		// killsByOccupation, which accumulate.
		blocksCaptured = blocks;
		onBlocksCaptured(this);
		base.OnBlocksCaptured (blocks);
	}
	private void OnHomebaseIncrease(Homebase homebase) {
		onHomebaseIncrease(this);
	}
	private void OnKillsWithinTime() {
		CustomDebug.Log("OnKillsWithinTime: " + killsWithinTime);
		onKillsWithinTime(this);
	}
	public int killsWithinTime { 
		get { return killsWithinTimeFSM.killsWithinTime; } 
	}
	public void SubscribeKillsWithinTime(Action<MainPlayerController> onEventCheck) {
		// The FSM is initiated before the handler is hooked, and unsubscribing undoes this in
		// reverse order. Subscribing twice attaches OnKillsWithinTime twice.
		killsWithinTimeFSM.Initiate();
		killsWithinTimeFSM.onKillWithinTime += OnKillsWithinTime;
		onKillsWithinTime += onEventCheck;
	}
	public void UnsubscribeKillsWithinTime(Action<MainPlayerController> onEventCheck) {
		onKillsWithinTime -= onEventCheck;
		killsWithinTimeFSM.onKillWithinTime -= OnKillsWithinTime;
		killsWithinTimeFSM.Unsubscribe();
	}
	public int enemyBlocksCaptured { get; private set; }
	private void OnEnemyBlocksCaptured (int count) {
		enemyBlocksCaptured += count;
		onEnemyBlocksCaptured(this);
	}
	public int killsByOccupation { get; private set; }
	private void OnKillsByOccupation (int count) {
		killsByOccupation += count;
		onKillsByOccupation(this);
	}
	public void SubscribeEnemyBlocksCaptured(Action<MainPlayerController> onEventCheck) {
		// Reset to zero on each subscription, so the count covers only ownership switches since
		// this call.
		enemyBlocksCaptured = 0;
		mapController.SubscribeOwnershipSwitched(this, OnEnemyBlocksCaptured);
		onEnemyBlocksCaptured += onEventCheck;
	}
	public void SubscribeKillsByOccupation(Action<MainPlayerController> onEventCheck) {
		killsByOccupation = 0;
		mapController.SubscribeKillsByOccupation(this, OnKillsByOccupation);
		onKillsByOccupation += onEventCheck;
	}
	public void UnsubscribeEnemyEvents() {
		mapController.UnsubscribeEnemyEvents();
		// Replacing the events with empty delegates drops every listener, not only the ones added
		// through the subscribe methods.
		onEnemyBlocksCaptured = delegate(MainPlayerController a) {};
		onKillsByOccupation = delegate(MainPlayerController a) {};
	}
	#endregion

	public override ColorType playerColorType {
		get {
			return UserAvatarController.colorType;
		}
	}

	#region implemented abstract members of PlayerController

	public override void Initiate ()
	{
		killsWithinTimeFSM = GetComponent<KillsWithinTimeFSM>();
		sessionWatch.Reset();
		sessionWatch.Start();
		playerName = Singleton<GameManager>.Instance.model.userName;
		// The starting score equals the blocks the player already holds.
		score = blocks;

		avatarController.SetAvatar(Singleton<GameManager>.Instance.model.pointer);
			
		// These per-game GameManager values are cleared before base.Initiate, so a new game never
		// shows the previous game's coins, powerups or continues.
		Singleton<GameManager>.Instance.lastCoinsAcquired = 0;
		Singleton<GameManager>.Instance.lastPowerupsAcquired = 0;
		Singleton<GameManager>.Instance.model.showContinueVideo = false;
		Singleton<GameManager>.Instance.numContinues = 0;
		base.Initiate();
	
		MissionFactory.Subscribe(this);
		RewardController.Subscribe(this);
		
		homebase.onIncrease += OnHomebaseIncrease;

		// Runs after base.Initiate, so the zero speed is the value left when Initiate returns.
		if(GameSettings.pausePlayer)speed = 0;	
	}
	#endregion

	/// <summary>
	/// MinValue equals default(DateTime), so OnApplicationPause skips the death check if the app
	/// was never paused.
	/// </summary>
	DateTime bgTime = DateTime.MinValue;
	public override void Terminated_Enter(float delay = 0){
		sessionWatch.Stop();
		Singleton<GameManager>.Instance.SaveStats(score, percentage, blocks, kills, sessionWatch.Elapsed.TotalSeconds);

		UnityEngine.Analytics.Experimental.AnalyticsEvent.GameOver();
		AnalyticsManager.LogEvent(
			"CompletedGame"
			, new Dictionary<string, object> {
				{"score", score},
				{"kills", kills},
				{"map", percentage}
			});

		float powerupCoinMult = 1.0f;
		
		// Random.Range with floats can return 1.0, which falls into the final branch. The split is
		// 64% for 0.125, 35% for 0.25 and about 1% for 1.5.
		var rng = UnityEngine.Random.Range(0.0f, 1.0f);
		if (rng >= 0 && rng < 0.64f) {
			powerupCoinMult = 0.125f;
		} else if (rng >= 0.64f && rng < 0.99f) {
			powerupCoinMult = 0.25f;
		} else {
			powerupCoinMult = 1.5f;
		}

		var coinValue = 5;
		var killValue = 2;
		// Worked example: 3 coins, score 200, 4 kills and a multiplier of 0.25 give 3*5 + 50 + 4*2
		// = 73. The cast truncates, so a score of 10 at 0.125 adds 1 rather than 1.25.
		Singleton<GameManager>.Instance.lastCoinsAcquired = (coinsAcquired * coinValue) + (int)(score * powerupCoinMult) + (kills * killValue);
		Singleton<GameManager>.Instance.lastPowerupsAcquired = powerupsAcquired;
		
		initialRadius = 1;
		PostTerminated();
	}

	public override void OnGameOver ()
	{
		MissionFactory.Unsubscribe(this);
		RewardController.Unsubscribe(this);
	}

	/// <summary>
	/// Unity calls this on pause and resume. Resuming during play more than 10 seconds after
	/// backgrounding (checked with IsFutureOf) kills the player with Dead_Background.
	/// </summary>
	void OnApplicationPause(bool paused) {
		if (paused) {
			bgTime = DateTime.Now;
		}
		else {
			if (bgTime != default(DateTime)
				&& Singleton<GameManager>.Instance.isPlaying 
				&& this.isMainPlayer
				&& DateTime.Now.IsFutureOf(bgTime.AddSeconds(10))
			) {
				CustomDebug.Log("Dying from backgrounding.");
				Kill(PlayerStatusType.Dead_Background);
			}
		}
	}

	#region implemented abstract members of PlayerController

	protected override void OnEnableEmp ()
	{
		// The quit handler is attached only between OnEnableEmp and OnDisableEmp, so a quit
		// outside that window does not kill this player.
		GameManager.onPlayerQuitGame += OnPlayerQuitGame;
	}
	protected override void OnDisableEmp ()
	{
		GameManager.onPlayerQuitGame -= OnPlayerQuitGame;
	}

	#endregion

	void OnPlayerQuitGame() {
		Kill (PlayerStatusType.Dead_PlayerQuit);
	}

	void KillBy() {
		// A formatted message is written only for a trail-hit death with a known killer.
		// lastGameStatusString is used as the format and the killer's name fills it.
		Singleton<GameManager>.Instance.lastGameStatus = status;
		if (killedByPlayer != null && status == PlayerStatusType.Dead_TrailHit) {
			Singleton<GameManager>.Instance.lastGameMessage = string.Format(Singleton<GameManager>.Instance.lastGameStatusString, killedByPlayer.playerName);
		}

		base.KillByEmp();
		// The homebase handler is removed only on this final death path, so a revived player keeps
		// receiving onHomebaseIncrease.
		homebase.onIncrease -= OnHomebaseIncrease;
	}

	void OnTerminateContinue (bool willContinue)
	{
		// A one-shot handler: it removes itself first, whether or not the player continues.
		GameManager.onTerminateContinue -= OnTerminateContinue;

		if (willContinue) {
			playerName = Singleton<GameManager>.Instance.model.userName;

			status = PlayerStatusType.Alive;
			speedMultiplier = 1.0f;
			// A revive starts in a random direction at a random homebase cell, in the Inside
			// state, with touch controls turned back on.
			currentDirection = UnityEngine.Random.insideUnitCircle.normalized;
			headController.Initiate(mapController.GetPosition(homebase.RandomOne()));
			avatarController.Initiate();
			
			fsm.ChangeState(PlayerFSM.States.Inside);

			TouchManager.Instance.controlsEnabled = true;
			TouchManager.Instance.enableControlsOnTouch = true;
		}
		else {
			KillBy();
		}
	}

	#region implemented abstract members of PlayerController
	protected override void KillByEmp ()
	{
		TouchManager.Instance.controlsEnabled = false;
		TouchManager.Instance.enableControlsOnTouch = false;
		// Removing before adding keeps the handler registered once, even if KillByEmp runs again
		// before a decision arrives.
		GameManager.onTerminateContinue -= OnTerminateContinue;
		GameManager.onTerminateContinue += OnTerminateContinue;
		fsm.ChangeState(PlayerFSM.States.Limbo);
		// A continue is offered only when the player holds at least minContinueBlocks and has not
		// won. Otherwise false is passed to GameManager.OnTerminateContinue once the one-second
		// animation ends.
		if (blocks >= GameSettings.minContinueBlocks && status != PlayerStatusType.Won) {
			CustomDebug.Log("OnTerminatePause");
			StartCoroutine(TerminatedAnimation(1, ()=>{GameManager.OnTerminatePause();}));
		}
		else {
			CustomDebug.Log("OnTerminateContinue");
			StartCoroutine(TerminatedAnimation(1, ()=>{GameManager.OnTerminateContinue(false);}));
		}
	}
	#endregion
}
