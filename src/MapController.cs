// skeleton: finished by the Round work
using System;
using Gamelogic.Grids;
using UnityEngine;

/// <summary>
/// The hex map of the round and who owns each cell.
/// </summary>
public class MapController : MonoBehaviour
{
	public Vector3 GetPosition(PointyHexPoint point)
	{
		return default(Vector3);
	}

	public void SubscribeOwnershipSwitched(MainPlayerController player, Action<int> onEnemyBlocksCaptured)
	{
	}

	public void SubscribeKillsByOccupation(MainPlayerController player, Action<int> onKillsByOccupation)
	{
	}

	public void UnsubscribeEnemyEvents()
	{
	}
}
