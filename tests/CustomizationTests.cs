/*
 * Drives the customisation screen with the same click commands a player would send, then checks
 * the avatar, the choices saved in UserAvatarController, coins, inventory and alerts. Each test
 * opens the screen through Open, which builds the main scene and then runs the show click and the
 * load click in that order. TopBling picks a top-location bling by rarity and ownership, so tests
 * can ask for an owned or an unowned item without naming one.
 */
using System.Linq;
using PaperPlaneTools;
using UnityEngine;
using Xunit;

public class CustomizationTests
{
	/// <summary>
	/// xUnit creates a new instance for every test, so each test begins with this player setup.
	/// </summary>
	public CustomizationTests()
	{
		TestStart.NewPlayer("customization");
	}

	/// <summary>
	/// The scene with the customisation screen opened as the game opens it.
	/// </summary>
	static CustomizationController Open()
	{
		MainScene.Build();
		Commands.Run("click skins.Show");
		Commands.Run("click CustomizationController.Load");
		// The controller is taken from the skins panel reached through MainScene.backButton, not
		// searched for by type.
		return MainScene.backButton.skinsPanel.GetComponent<CustomizationController>();
	}

	static Bling TopBling(BlingType.Rarity rarity, bool owned)
	{
		// First throws if no top bling of that rarity has the requested ownership, so the data
		// must hold at least one of each.
		return BlingFactory.AllBling(rarity).First(b => b.type.location == BlingType.Location.Top && InventoryController.Contains(b) == owned);
	}

	[Fact]
	public void PickedSkinColourAndBlingShowOnThePlayerAvatarAndUnknownOnesFallBackToTheDefault()
	{
		Bling owned = BlingFactory.AllBling(BlingType.Rarity.Common).First(b => b.type.location == BlingType.Location.Top);
		// Acquired before Open, so the screen loads with this bling already owned.
		InventoryController.Acquire(new[] { owned });
		CustomizationController c = Open();
		PlayerAvatar avatar = UnityEngine.Object.FindObjectOfType<PlayerAvatar>();

		Commands.Run("click skin_003_emoji_happy.Select");
		Commands.Run("click CustomizationController.ChangeColor swatch6");
		Commands.Run("click CustomizationController.SelectTab 2");
		Commands.Run("click " + owned.type.spriteName + ".Select");

		Assert.Equal("skin_003_emoji_happy", avatar.skin.sprite.name);
		Assert.Equal(ColorType.OriginalRed, UserAvatarController.colorType);
		Assert.Equal(ColorDataConst.ColorForType(ColorType.OriginalRed), avatar.skinStroke.color);
		// The checkmark is moved onto the chosen swatch, so equal positions show that swatch 6 is
		// marked.
		Assert.Equal(c.swatches[6].transform.position, c.skinCheckmark.transform.position);
		Assert.Equal(owned, UserAvatarController.topBling);
		Assert.True(avatar.topBling.gameObject.activeSelf);
		Assert.True(c.littleTeaser.gameObject.activeSelf);

		// Calling the controller directly with an unknown skin name and an unowned bling checks
		// the fallbacks: the skin reverts to the default and the top slot is cleared and hidden.
		c.SelectSkin("no_such_skin");
		c.SelectBling(TopBling(BlingType.Rarity.Common, false), BlingType.Location.Top);

		Assert.Equal(SpriteManager.DEFAULT_SKIN_NAME, UserAvatarController.skinName);
		Assert.Equal(SpriteManager.DEFAULT_SKIN_NAME, avatar.skin.sprite.name);
		Assert.Null(UserAvatarController.topBling);
		Assert.False(avatar.topBling.gameObject.activeSelf);
	}

	[Fact]
	public void BuyingABaseSpendsTheCoinsAfterAConfirmAndTooFewCoinsOnlyAlert()
	{
		// Take(2) needs at least two bases the new player doesn't own; the first is bought and the
		// second is attempted with no coins left.
		BaseData[] unowned = BaseDataConst.data.Where(b => !InventoryController.ContainsBase(b.name)).Take(2).ToArray();
		CustomizationController c = Open();
		GameManager gameManager = Singleton<GameManager>.Instance;
		// Coins equal the first price exactly, so buying it leaves 0 and the second purchase must
		// fail.
		gameManager.model.coins = unowned[0].price;

		Commands.Run("click " + unowned[0].name + ".Select");
		// Single also checks that only one alert is queued.
		Assert.Equal("Do you want to buy this base for " + unowned[0].price + " coins?", Alert.pending.Single().message);
		Commands.Run("alert positive");

		Assert.Equal(0, gameManager.model.coins);
		Assert.True(InventoryController.ContainsBase(unowned[0].name));
		Assert.Equal(unowned[0].name, UserAvatarController.baseName);
		Assert.Equal(unowned[0].name, c.currentBase.sprite.name);

		Commands.Run("click " + unowned[1].name + ".Select");
		Assert.Equal("You don't have enough coins!", Alert.pending.Single().message);
		Commands.Run("alert positive");

		Assert.False(InventoryController.ContainsBase(unowned[1].name));
		Assert.Equal(unowned[0].name, UserAvatarController.baseName);
	}

	[Fact]
	public void RandomizeChoosesOnlyOwnedBasesAndBlings()
	{
		InventoryController.AddBase("base_001_pattern_dots_circle");
		InventoryController.Acquire(new[] { TopBling(BlingType.Rarity.Common, false) });
		CustomizationController c = Open();

		// Twenty rolls give the random picks many chances to land on an unowned item; each roll
		// must also leave the controller's current base equal to the saved one.
		for (int i = 0; i < 20; i++) {
			Commands.Run("click CustomizationController.Randomize");
			Assert.True(InventoryController.ContainsBase(UserAvatarController.baseName));
			Assert.Equal(UserAvatarController.baseName, c.currentBaseName);
			foreach (BlingType.Location location in Utility.EnumEnumerable<BlingType.Location>()) {
				Bling bling = UserAvatarController.GetBling(location);
				// A null bling means the slot is left empty, which is allowed.
				Assert.True(bling == null || InventoryController.Contains(bling));
			}
		}
	}

	[Fact]
	public void SkinsAskForARatingUntilThePlayerRates()
	{
		CustomizationController c = Open();
		ConfigModel config = Singleton<ConfigManager>.Instance.model;
		config.showSkinRatingDialog = true;
		config.Updated();
		// Starts from the default skin, which is what the declined selection below must leave in
		// place.
		c.SelectSkin(SpriteManager.DEFAULT_SKIN_NAME);

		Commands.Run("click skin_010_animal_cow.Select");
		Commands.Run("alert negative");
		Assert.Equal(SpriteManager.DEFAULT_SKIN_NAME, UserAvatarController.skinName);

		Commands.Run("click skin_010_animal_cow.Select");
		Commands.Run("alert positive");
		// Accepting marks the rating popup as shown in the game model; the skin itself is not
		// checked at this step.
		Assert.True(Singleton<GameManager>.Instance.model.didShowRatingPopup);

		Commands.Run("click skin_010_animal_cow.Select");
		// Once the player has rated, selecting asks nothing and the skin applies.
		Assert.Empty(Alert.pending);
		Assert.Equal("skin_010_animal_cow", UserAvatarController.skinName);
	}

	[Fact]
	public void ShareRendersTheUsersLookAndTheScreenOpensAgainAfterBack()
	{
		CustomizationController c = Open();
		Commands.Run("click skin_003_emoji_happy.Select");

		// Printed captures console output across the share, an Escape out of the screen and a
		// reopen, so the checks cover the screen working again after leaving.
		string output = HostTests.Printed("click CustomizationController.ShareAvatar", "key Escape", "click skins.Show", "click CustomizationController.Load");

		// The shared render uses the avatar camera's own avatar controller, which must show the
		// selected skin without the arrow sprite.
		AvatarController shared = c.avatarCameraController.mainAvatarController;
		Assert.Contains("[Share] image 512x512", output);
		Assert.DoesNotContain("[Error]", output);
		Assert.Equal("skin_003_emoji_happy", shared.skinSprite.sprite.name);
		Assert.False(shared.avatarArrowSprite.gameObject.activeSelf);
		Assert.True(c.bigTeaser.gameObject.activeSelf);
		// Every skin in SkinDataConst must have exactly one active child under skinRoot after the
		// reopen.
		Assert.Equal(SkinDataConst.data.Length, c.skinRoot.transform.Cast<Transform>().Count(t => t.gameObject.activeSelf));
	}
}
