/*
 * Builds the customisation screen and links it as an inspector would. Managers, the share avatar
 * and its camera go on inactive scene roots, while the controller, tabs, list roots, swatches and
 * item prefabs hang off the skins panel. Each component's explicit fields are set before Ui.Fill
 * runs on it, so Fill only creates children for the fields still empty.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The customisation screen on the "skins" panel: tabs with their lists, the colour swatches, the
/// teasers, and the avatar that the share camera renders.
/// </summary>
public static partial class MainScene
{
	static partial void BuildCustomization()
	{
		Root("SpriteManager").AddComponent<SpriteManager>();
		Root("ShareManager").AddComponent<ShareManager>();
		Root("RatingManager").AddComponent<RatingManager>();

		// The share avatar is a root of its own; Fill gives it a child for each empty GameObject,
		// Panel or UnityEngine component field.
		AvatarController avatar = Root("ShareAvatar").AddComponent<AvatarController>();
		Ui.Fill(avatar);
		GameObject cameraObject = Root("AvatarCamera");
		cameraObject.AddComponent<Camera>();
		AvatarCameraController avatarCamera = cameraObject.AddComponent<AvatarCameraController>();
		avatarCamera.resolution = 512;
		avatarCamera.mainAvatarController = avatar;

		Transform panel = backButton.skinsPanel.transform;
		CustomizationController c = panel.gameObject.AddComponent<CustomizationController>();
		c.avatarCameraController = avatarCamera;
		c.littleTeaser = Teaser(panel, "littleTeaser");
		c.bigTeaser = Teaser(panel, "bigTeaser");

		// Each list sits in its tab; the swatches sit with the skins, swatch i carrying ColorType i
		c.skinTab = Ui.Child(panel, "skinTab");
		c.skinRoot = Ui.Child(c.skinTab.transform, "skinRoot");
		c.baseTab = Ui.Child(panel, "baseTab");
		c.baseRoot = Ui.Child(c.baseTab.transform, "baseRoot");
		c.topTab = Ui.Child(panel, "topTab");
		c.blingTopRoot = Ui.Child(c.topTab.transform, "blingTopRoot");
		c.midTab = Ui.Child(panel, "midTab");
		c.blingMiddleRoot = Ui.Child(c.midTab.transform, "blingMiddleRoot");
		c.botTab = Ui.Child(panel, "botTab");
		c.blingBottomRoot = Ui.Child(c.botTab.transform, "blingBottomRoot");
		// One swatch per PlayerColorType value: with four values, the loop makes swatch0 to
		// swatch3 at x = 0 to 3 on the skin tab.
		c.swatches = new Image[System.Enum.GetValues(typeof(PlayerColorType)).Length];
		for (int i = 0; i < c.swatches.Length; i++) {
			c.swatches[i] = Ui.Add<Image>(c.skinTab.transform, "swatch" + i);
			c.swatches[i].gameObject.AddComponent<ImageColorType>().color = (ColorType)i;
			c.swatches[i].transform.position = new Vector3(i, 0f, 0f);
		}

		c.skinPrefab = Ui.Prefab("SkinItem");
		Ui.Fill(c.skinPrefab.AddComponent<SkinListItem>());
		c.basePrefab = Ui.Prefab("BaseItem");
		BaseListItem baseItem = c.basePrefab.AddComponent<BaseListItem>();
		// The price tag and its text are set before Fill, so they nest as
		// basePriceTag/basePriceText instead of Fill making two siblings under the prefab.
		baseItem.basePriceTag = Ui.Add<Image>(c.basePrefab.transform, "basePriceTag");
		baseItem.basePriceText = Ui.Add<Text>(baseItem.basePriceTag.transform, "basePriceText");
		Ui.Fill(baseItem);
		c.blingPrefab = Ui.Prefab("BlingItem");
		Ui.Fill(c.blingPrefab.AddComponent<BlingListItem>());
		c.blingDefaultPrefab = Ui.Prefab("BlingDefault");
		Ui.Fill(c.blingDefaultPrefab.AddComponent<BlingDefaultItem>());
		// Last, so the fields set above are kept.
		Ui.Fill(c);
	}

	static TeaserController Teaser(Transform panel, string name)
	{
		// Ui.Add makes the child active, so the teaser is switched off here and starts hidden.
		TeaserController teaser = Ui.Add<TeaserController>(panel, name);
		teaser.gameObject.SetActive(false);
		return teaser;
	}
}
