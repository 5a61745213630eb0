using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes, built in code as Unity's scene files would hold them. Each area adds its part in
/// its own MainScene.Area.cs file.
/// </summary>
public static partial class MainScene
{
	public static Transform canvas;
	public static BackButtonController backButton;

	static List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// Builds the named scene: null for the game, else one of the test-harness screens; false for
	/// an unknown name.
	/// </summary>
	public static bool Build(string scene)
	{
		switch (scene) {
		case null: Build(); return true;
		case "BlingBoxTest": BuildBlingBoxTest(); break;
		case "BoxAnimationTest": BuildBoxAnimationTest(); break;
		case "GachaRoot": BuildGachaRoot(); break;
		default: return false;
		}
		Activate();
		return true;
	}

	public static void Build()
	{
		// Managers
		GameManager gameManager = Root("GameManager").AddComponent<GameManager>();
		Root("ConfigManager").AddComponent<ConfigManager>();
		Root("DeeplinkManager").AddComponent<DeeplinkManager>();
		GameObject ads = Root("AdsManager");
		ads.AddComponent<AdsManager>();
		ads.AddComponent<AppLovinEventListener>();

		// Panels, named as BackButtonController names them; the main menu shows
		canvas = Root("Canvas").transform;
		backButton = Ui.Add<BackButtonController>(canvas, "BackButton");
		backButton.mainmenuPanel = Panel("mainmenu", true);
		backButton.gameoverPanel = Panel("gameover");
		backButton.skinsPanel = Panel("skins");
		backButton.optionsPanel = Panel("options");
		backButton.secretPanel = Panel("secret");
		backButton.newsPanel = Panel("news");
		backButton.statsPanel = Panel("stats");
		backButton.helpPanel = Panel("help");
		backButton.shopPanel = Panel("shop");
		backButton.missionsPanel = Panel("missions");
		backButton.controlsPanel = Panel("controls");
		backButton.creditsPanel = Panel("credits");
		Transform menu = backButton.mainmenuPanel.transform;

		// Small handlers
		// Outside the main menu, which the round hides: it stays enabled to get onPlay and onGameOver
		ButtonPanelController buttons = Ui.Add<ButtonPanelController>(canvas, "ButtonPanel");
		Ui.Fill(buttons);
		buttons.buttonPanel.gameObject.SetActive(false);
		buttons.arrow.transform.eulerAngles = new Vector3(0f, 0f, -90f);
		Ui.Add<HelpUIButton>(menu, "HelpButton").controls = backButton.controlsPanel;
		Ui.Add<BlingUpdateController>(canvas, "BlingUpdate").blingUpdate = Panel("blingupdate");
		Ui.Add<DougController>(menu, "DougButton");
		Ui.Add<EditorOnlyUI>(canvas, "EditorOnly");
		Ui.Fill(Ui.Add<PlayerAvatar>(menu, "PlayerAvatar"));
		Ui.Add<JuicePop>(menu, "PlayButton");
		JuiceColor logo = Ui.Add<JuiceColor>(menu, "Logo");
		logo.sprite = logo.gameObject.AddComponent<Image>();
		gameManager.pillIndicator = Ui.Add<PillIndicator>(canvas, "PillIndicator");
		Ui.Fill(gameManager.pillIndicator);
		gameManager.pillIndicator.gameObject.SetActive(false);

		// A blast with three bodies around it (click Explosion.Explode, then wait); the blast's own
		// circle is the trigger that reaches them
		GameObject blast = Root("Explosion");
		blast.AddComponent<CircleCollider2D>().isTrigger = true;
		Explosion explosion = blast.AddComponent<Explosion>();
		explosion.explosion_rate = 0.5f;
		explosion.explosion_speed = 0.2f;
		explosion.explosion_max_size = 3f;
		explosion.explosion_force = 4f;
		foreach (Vector2 at in new[] { new Vector2(0f, 2f), new Vector2(1f, -1.5f), new Vector2(2.5f, 0f) }) {
			GameObject body = Ui.Child(blast.transform, "Body");
			body.transform.position = at;
			body.AddComponent<CircleCollider2D>().radius = 0.25f;
			body.AddComponent<Rigidbody2D>();
		}

		BuildRewards();
		BuildShop();
		BuildMissions();
		BuildCustomization();
		BuildNews();
		BuildRound();
		Activate();
	}

	static partial void BuildRewards();
	static partial void BuildShop();
	static partial void BuildMissions();
	static partial void BuildCustomization();
	static partial void BuildNews();
	static partial void BuildRound();

	/// <summary>
	/// A root object of the scene; roots stay inactive until the whole scene is built, so every
	/// Awake sees its inspector fields set, as on a scene load.
	/// </summary>
	public static GameObject Root(string name)
	{
		GameObject go = Ui.Child(null, name, false);
		roots.Add(go);
		return go;
	}

	/// <summary>A menu panel under the canvas, hidden unless visible.</summary>
	public static Panel Panel(string name, bool visible = false)
	{
		return Ui.Child(canvas, name, visible).AddComponent<Panel>();
	}

	static void Activate()
	{
		foreach (GameObject root in roots)
			root.SetActive(true);
		roots.Clear();
	}

	static void BuildBlingBoxTest()
	{
		BlingBoxTest test = Root("BlingBoxTest").AddComponent<BlingBoxTest>();
		Ui.Fill(test);
		test.BlingBoxTypeOption.captionText = Ui.Add<Text>(test.BlingBoxTypeOption.transform, "captionText");
		test.BlingBoxTypeOption.captionText.text = BlingBox.Types.Regular.ToString();
	}

	static void BuildBoxAnimationTest()
	{
		BoxAnimationTest test = Root("BoxAnimationTest").AddComponent<BoxAnimationTest>();
		test.prefabBlingBoxRegular = BoxPrefab("BlingBoxRegular");
		test.prefabBlingBoxBig = BoxPrefab("BlingBoxBig");
		test.prefabBlingBoxBigazz = BoxPrefab("BlingBoxBigazz");
		Ui.Fill(test);
	}

	/// <summary>A box animation prefab: the closed and open box, the glow and five shines.</summary>
	public static GameObject BoxPrefab(string name)
	{
		GameObject box = Ui.Prefab(name);
		Ui.Fill(box.AddComponent<BlingBoxAnimUI>());
		return box;
	}

	static void BuildGachaRoot()
	{
		GachaRootController root = Root("GachaRoot").AddComponent<GachaRootController>();
		root.gachaController = Ui.Add<GachaController>(root.transform, "Gacha");
		foreach (System.Type ball in new[] { typeof(GachaBall_Common), typeof(GachaBall_Uncommon), typeof(GachaBall_Rare), typeof(GachaBall_Epic) })
			Ui.Component(Ui.Child(root.gachaController.transform, ball.Name), ball);
	}
}
