// skeleton: finished by the Round work
using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;

/// <summary>
/// A player of the round, steered by the user (MainPlayerController) or by the game
/// (AIPlayerController): its head, trail and homebase on the map, and its score and kills.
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

	public virtual ColorType playerColorType
	{
		get { return default(ColorType); }
	}

	public int minimumHexBetweenPlayers
	{
		get { return Singleton<ConfigManager>.Instance.model.minimumHexBetweenPlayers; }
	}

	public int minimumHexBetweenMainPlayer
	{
		get { return Singleton<ConfigManager>.Instance.model.minimumHexBetweenMainPlayer; }
	}

	public virtual void Initiate()
	{
	}

	public void Kill(PlayerStatusType status)
	{
	}

	public void PostTerminated()
	{
	}

	public IEnumerator TerminatedAnimation(float delay, Action onDone)
	{
		yield return new WaitForSeconds(delay);
		onDone();
	}

	public virtual void Outside_Update()
	{
	}

	public virtual void Terminated_Enter(float delay = 0)
	{
	}

	public virtual void Won()
	{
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
	}

	protected virtual void OnEnableEmp()
	{
	}

	protected virtual void OnDisableEmp()
	{
	}

	protected virtual void KillByEmp()
	{
	}
}
