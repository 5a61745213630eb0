using System.Collections;
using UnityEngine;

/// <summary>
/// A powerup lying on the map; the player whose head touches it gets its effect for a while (one
/// pill at a time). pill is the visible pickup, hidden once taken.
/// </summary>
public abstract class Pill : MonoBehaviour
{
	public GameObject pill;
	public PillPoolController pillPoolController;
	public PlayerController player;

	public abstract PillType pillType { get; }

	public virtual float time
	{
		get { return 0f; }
	}

	public virtual string message
	{
		get { return null; }
	}

	public virtual void Terminate()
	{
	}

	protected virtual void StartPill()
	{
	}

	protected virtual IEnumerator StopPill()
	{
		yield break;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		HeadController head = other.GetComponent<HeadController>();
		if (player != null || head == null || head.player == null || head.player.status != PlayerStatusType.Alive || head.player.pill != null)
			return;
		player = head.player;
		CustomDebug.Log(player.playerName + " took a " + pillType + " pill");
		StartPill();
		player.PillAcquired();
	}
}
