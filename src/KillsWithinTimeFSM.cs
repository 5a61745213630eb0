// skeleton: finished by the Round work
using System;
using UnityEngine;

/// <summary>
/// Counts the player's kills made within a short time of each other.
/// </summary>
public class KillsWithinTimeFSM : MonoBehaviour
{
	public Action onKillWithinTime = () => { };

	public int killsWithinTime { get; private set; }

	public void Initiate()
	{
	}

	public void OnKill()
	{
	}

	public void Unsubscribe()
	{
	}
}
