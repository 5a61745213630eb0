using System;
using UnityEngine;

/// <summary>
/// Counts the player's kills made within a short time of each other: a kill less than time seconds
/// after the previous one adds to the run, a later one starts a new run.
/// </summary>
public class KillsWithinTimeFSM : MonoBehaviour
{
	public float time = 10f;

	public Action onKillWithinTime = () => { };

	public int killsWithinTime { get; private set; }

	float lastKillTime;

	public void Initiate()
	{
		killsWithinTime = 0;
	}

	public void OnKill()
	{
		killsWithinTime = killsWithinTime > 0 && Time.time - lastKillTime <= time ? killsWithinTime + 1 : 1;
		lastKillTime = Time.time;
		onKillWithinTime();
	}

	public void Unsubscribe()
	{
		killsWithinTime = 0;
	}
}
