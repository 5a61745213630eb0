// skeleton: finished by the Round work
using UnityEngine;

/// <summary>
/// The moving head of a player.
/// </summary>
public class HeadController : MonoBehaviour
{
	public void Initiate(Vector3 position)
	{
	}
}
