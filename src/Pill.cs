// skeleton: finished by the Round work
using System.Collections;
using UnityEngine;

/// <summary>
/// A powerup lying on the map; the player who picks it up gets its effect for a while.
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
}
