using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The round: the map, the main and AI player prefabs, the speed pill and its pool, the halos, the
/// map camera and the game over panel's texts. GameManager.Play starts a round.
/// </summary>
public static partial class MainScene
{
	static partial void BuildRound()
	{
		GameManager gameManager = roots.Find(r => r.name == "GameManager").GetComponent<GameManager>();
		Root("Map").AddComponent<MapController>();
		gameManager.mainPlayerPrefab = Player<MainPlayerController>("MainPlayer");
		gameManager.mainPlayerPrefab.gameObject.AddComponent<KillsWithinTimeFSM>();
		gameManager.aiPlayerPrefab = Player<AIPlayerController>("AIPlayer");

		// The speed pill: a trigger circle, with the pickup that hides once taken
		GameObject pillObject = Ui.Prefab("PillSpeed");
		PillSpeedPowerup pill = pillObject.AddComponent<PillSpeedPowerup>();
		pillObject.AddComponent<CircleCollider2D>().isTrigger = true;
		pill.pill = Ui.Child(pillObject.transform, "pill");
		PillPoolController pool = Root("PillPool").AddComponent<PillPoolController>();
		pool.pillPrefab = pill;
		pool.spawnPointController = pool.gameObject.AddComponent<SpawnPointController>();
		float reach = GameSettings.mapRadius * GameSettings.cellSize;
		pool.spawnPointController.minimum = new Vector2(-reach, -reach);
		pool.spawnPointController.maximum = new Vector2(reach, reach);

		// The halos show only while their popup runs
		HaloUIController halo = Ui.Add<HaloUIController>(canvas, "Halo");
		Ui.Fill(halo);
		halo.playerHalo.gameObject.SetActive(false);
		halo.checkHalo.gameObject.SetActive(false);

		gameManager.mainmenuPanel = backButton.mainmenuPanel;
		gameManager.gameoverPanel = backButton.gameoverPanel;
		gameManager.gameoverStatus = Ui.Add<Text>(backButton.gameoverPanel.transform, "gameoverStatus");
		gameManager.gameoverStats = Ui.Add<Text>(backButton.gameoverPanel.transform, "gameoverStats");
	}

	/// <summary>
	/// A player prefab: the player on its object, the head (moving body, trigger circle, avatar) as
	/// its child.
	/// </summary>
	static T Player<T>(string name) where T : PlayerController
	{
		T player = Ui.Prefab(name).AddComponent<T>();
		player.speed = 6f;
		player.initialRadius = 2;
		GameObject head = Ui.Child(player.transform, "Head");
		player.headController = head.AddComponent<HeadController>();
		head.AddComponent<Rigidbody2D>();
		head.AddComponent<CircleCollider2D>().isTrigger = true;
		player.avatarController = head.AddComponent<AvatarController>();
		Ui.Fill(player.avatarController);
		return player;
	}
}
