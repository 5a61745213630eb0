// skeleton: finished by the Round work
using UnityEngine;

/// <summary>
/// Places the pills on the map and takes back the finished ones.
/// </summary>
public class PillPoolController : MonoBehaviour
{
	public void RemovePill(Pill pill)
	{
	}
}
