using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Gamelogic.Grids;
using InControl;
using UnityEngine;

/// <summary>
/// A player of the round, steered by the user (MainPlayerController) or by the game
/// (AIPlayerController): its head, trail and homebase on the map, and its score and kills. The map
/// applies the cell rules as the head enters each cell; the player keeps the counters and runs its
/// hooks.
/// </summary>
public abstract class PlayerController : MonoBehaviour
{
	public enum Type
	{
		Main,
		AI
	}

	public abstract bool isMainPlayer { get; }
	public abstract PlayerController.Type type { get; }
	public abstract int minimumHexDistance { get; }

	public AvatarController avatarController;
	public HeadController headController;
	public MapController mapController;
	public Homebase homebase;
	public PlayerFSM fsm;
	public Pill pill;

	public string playerName;
	public PlayerStatusType status;
	public PlayerController killedByPlayer;

	public int score;
	public int blocks;
	public float percentage;
	public int kills;
	public int killsOutside;
	public int killsInside;
	public float timeOutside;
	public int leaderboardPlace;
	public int coinsAcquired;
	public int powerupsAcquired;
	public int initialRadius;

	public float speed;
	public float speedMultiplier;
	public Vector2 currentDirection;

	protected Stopwatch sessionWatch = new Stopwatch();

	protected string _baseName;

	public virtual string baseName
	{
		get { return _baseName; }
	}

	ColorType? _playerColorType;
	/// <summary>
	/// A colour of the palette, picked at random on the first read.
	/// </summary>
	public virtual ColorType playerColorType
	{
		get
		{
			if (_playerColorType == null)
				_playerColorType = ColorTypeUtility.RandomColorType();
			return _playerColorType.Value;
		}
	}

	public int minimumHexBetweenPlayers
	{
		get { return Singleton<ConfigManager>.Instance.model.minimumHexBetweenPlayers; }
	}

	public int minimumHexBetweenMainPlayer
	{
		get { return Singleton<ConfigManager>.Instance.model.minimumHexBetweenMainPlayer; }
	}

	/// <summary>
	/// Starts the player in its homebase; the map has added it and its head stands on the spawn.
	/// </summary>
	public virtual void Initiate()
	{
		status = PlayerStatusType.Alive;
		speedMultiplier = 1f;
		currentDirection = UnityEngine.Random.insideUnitCircle.normalized;
		headController.player = this;
		avatarController.Initiate();
		fsm.ChangeState(PlayerFSM.States.Inside);
		initiated = true;
	}

	bool initiated;

	void Awake()
	{
		fsm = new PlayerFSM(this);
	}

	void OnEnable()
	{
		OnEnableEmp();
	}

	void OnDisable()
	{
		OnDisableEmp();
	}

	void Update()
	{
		if (!initiated || status != PlayerStatusType.Alive || !Singleton<GameManager>.Instance.isPlaying)
			return;
		EnterCells();
		if (status != PlayerStatusType.Alive)
			return;
		if (isMainPlayer) {
			Vector2 steer = InputManager.ActiveDevice.Direction.Vector;
			if (steer.magnitude > 0f)
				currentDirection = steer.normalized;
		}
		else {
			SteerAI();
		}
		fsm.Update();
		UpdateLeaderboardPlace();
	}

	/// <summary>
	/// Hands the map every cell the head has entered since the last frame, neighbour by neighbour,
	/// after moving between Inside and Outside by whether the cell is in the homebase (so a kill made
	/// on entering a cell counts as made inside or outside by that cell).
	/// </summary>
	void EnterCells()
	{
		PointyHexPoint target = mapController.GetPoint(headController.transform.position);
		while (status == PlayerStatusType.Alive && headController.cell != target) {
			PointyHexPoint? from = headController.cell;
			PointyHexPoint next = from == null ? target : from.Value.GetNeighbors()
				.OrderBy(n => ((Vector2)(mapController.GetPosition(n) - mapController.GetPosition(target))).magnitude).First();
			headController.cell = next;
			PlayerFSM.States state = homebase.Contains(next) ? PlayerFSM.States.Inside : PlayerFSM.States.Outside;
			if (state != fsm.state)
				fsm.ChangeState(state);
			mapController.OnHeadEnter(this, next);
		}
	}

	/// <summary>
	/// The place by blocks among the map's players; a tie takes the lower place, so first place
	/// needs more blocks than every other player.
	/// </summary>
	void UpdateLeaderboardPlace()
	{
		int place = 1 + mapController.players.Count(p => p != this && p.blocks >= blocks);
		if (place != leaderboardPlace) {
			leaderboardPlace = place;
			OnLeaderboardPlacementUpdate();
		}
	}

	#region AI

	List<PointyHexPoint> route = new List<PointyHexPoint>();
	PointyHexPoint? aiLastCell;
	int aiTrailCells;
	int aiTurnAt;

	/// <summary>
	/// An AI player walks a route through its base to an edge cell and out, turns aside after a few
	/// cells, and heads for its nearest base cell after as many again or when the map's edge is near.
	/// </summary>
	void SteerAI()
	{
		PointyHexPoint cell = headController.cell.Value;
		Vector3 head = headController.transform.position;
		if (fsm.state == PlayerFSM.States.Inside) {
			aiTrailCells = 0;
			if (route.Count == 0) {
				PointyHexPoint exit = homebase.Where(homebase.IsEdge).RandomOne();
				route = PointyHexPointMapSearchNodeController.FindPath(homebase, cell, exit).ToList();
				route.Add(exit.GetNeighbors().Where(n => !homebase.Contains(n) && mapController.Contains(n)).DefaultIfEmpty(exit).RandomOne());
				aiTurnAt = UnityEngine.Random.Range(3, 8);
			}
			route.RemoveRange(0, route.IndexOf(cell) + 1);
			if (route.Count > 0)
				currentDirection = ((Vector2)(mapController.GetPosition(route[0]) - head)).normalized;
			return;
		}
		route.Clear();
		if (cell != aiLastCell) {
			aiLastCell = cell;
			if (++aiTrailCells == aiTurnAt)
				currentDirection = new Vector2(-currentDirection.y, currentDirection.x) * (UnityEngine.Random.value < 0.5f ? 1f : -1f);
		}
		bool edgeNear = !mapController.Contains(mapController.GetPoint(head + (Vector3)currentDirection * 3f * GameSettings.cellSize));
		if (aiTrailCells >= aiTurnAt * 2 || edgeNear) {
			PointyHexPoint home = homebase.OrderBy(p => ((Vector2)(mapController.GetPosition(p) - head)).magnitude).First();
			currentDirection = ((Vector2)(mapController.GetPosition(home) - head)).normalized;
		}
	}

	#endregion

	/// <summary>
	/// Kills the player once: a later kill of a dead player does nothing. A killer other than the
	/// player itself is credited with the kill.
	/// </summary>
	public void Kill(PlayerStatusType status, PlayerController killer = null)
	{
		if (this.status != PlayerStatusType.Alive)
			return;
		this.status = status;
		killedByPlayer = killer;
		CustomDebug.Log(playerName + ": " + status + (killer != null ? " by " + killer.playerName : ""));
		if (killer != null && killer != this)
			killer.CreditKill();
		mapController.OnPlayerDied(this);
		KillByEmp();
	}

	void CreditKill()
	{
		kills++;
		if (fsm.state == PlayerFSM.States.Outside) {
			killsOutside++;
			OnKillsOutsideUpdate();
		}
		else {
			killsInside++;
			OnKillsInsideUpdate();
		}
		OnKillsUpdate();
	}

	/// <summary>
	/// The map's report of a capture: the blocks already counted, the captured cells add to the
	/// score.
	/// </summary>
	public void BlocksCaptured(int count)
	{
		score += count;
		OnBlocksCaptured(count);
		OnScoreUpdate();
	}

	public void PillAcquired()
	{
		OnPillAcquired();
	}

	/// <summary>
	/// Ends the player's round: the map and the GameManager let the main player go; an AI player's
	/// object goes.
	/// </summary>
	public void PostTerminated()
	{
		if (isMainPlayer) {
			Singleton<GameManager>.Instance.GameOver(this);
		}
		else {
			mapController.RemovePlayer(this);
			Destroy(gameObject);
		}
	}

	public IEnumerator TerminatedAnimation(float delay, Action onDone)
	{
		yield return new WaitForSeconds(delay);
		onDone();
	}

	public virtual void Inside_Enter()
	{
		timeOutside = 0f;
	}

	public virtual void Outside_Update()
	{
		timeOutside += Time.deltaTime;
	}

	public virtual void Terminated_Enter(float delay = 0)
	{
		PostTerminated();
	}

	/// <summary>
	/// The player holds the whole map: its round ends, without a continue offer.
	/// </summary>
	public virtual void Won()
	{
		if (status != PlayerStatusType.Alive)
			return;
		status = PlayerStatusType.Won;
		mapController.OnPlayerDied(this);
		KillByEmp();
	}

	public virtual void OnGameOver()
	{
	}

	protected virtual void OnScoreUpdate()
	{
	}

	protected virtual void OnKillsUpdate()
	{
	}

	protected virtual void OnKillsOutsideUpdate()
	{
	}

	protected virtual void OnKillsInsideUpdate()
	{
	}

	protected virtual void OnPillAcquired()
	{
	}

	protected virtual void OnLeaderboardPlacementUpdate()
	{
	}

	protected virtual void OnBlocksCaptured(int blocks)
	{
		if (isMainPlayer)
			Singleton<GameManager>.Instance.ShowPlayerHalo(blocks);
	}

	protected virtual void OnEnableEmp()
	{
	}

	protected virtual void OnDisableEmp()
	{
	}

	/// <summary>
	/// The death is final: the player is terminated. The main player's override offers the continue
	/// first and comes back here when it is declined.
	/// </summary>
	protected virtual void KillByEmp()
	{
		fsm.ChangeState(PlayerFSM.States.Terminated);
	}
}
