using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps numPills pills on the map while a game is played (one more a frame until there are that many), each at a random spawn point on a map
/// cell, takes back the finished ones and clears them all at game over.
/// </summary>
public class PillPoolController : MonoBehaviour
{
	public Pill pillPrefab;
	public int numPills = 12;
	public SpawnPointController spawnPointController;

	readonly List<Pill> pills = new List<Pill>();

	void Update()
	{
		if (!Singleton<GameManager>.Instance.isPlaying)
			return;
		MapController map = Singleton<MapController>.Instance;
		// One try a frame: a spawn point off the map waits for the next frame.
		if (pills.Count < numPills) {
			Vector3 position = spawnPointController.GetSpawnPoint();
			if (!map.Contains(map.GetPoint(position)))
				return;
			Pill pill = (Pill)Instantiate(pillPrefab, position, Quaternion.identity);
			pill.pillPoolController = this;
			pills.Add(pill);
		}
	}

	public void RemovePill(Pill pill)
	{
		pills.Remove(pill);
		Destroy(pill.gameObject);
	}

	void OnGameOver()
	{
		foreach (Pill pill in pills)
			Destroy(pill.gameObject);
		pills.Clear();
	}

	void OnEnable()
	{
		GameManager.onGameOver += OnGameOver;
	}

	void OnDisable()
	{
		GameManager.onGameOver -= OnGameOver;
	}
}
