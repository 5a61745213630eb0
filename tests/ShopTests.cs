/*
 * Checks shop purchases, box buys and free gem videos by clicking shop methods as commands and
 * reading the player model. The constructor starts a new player, builds the scene, runs the engine
 * for 0.5 seconds and opens the shop before caching the GameManager and the shop controller.
 * BillingStore.answerPaid decides whether a purchase is paid, and it is reset in finally.
 */
using System;
using System.Linq;
using PaperPlaneTools;
using UnityEngine;
using Xunit;

public class ShopTests
{
	GameManager gm;
	ShopUIController shop;

	public ShopTests()
	{
		TestStart.NewPlayer("shop");
		MainScene.Build();
		EngineLoop.Run(0.5f);
		Commands.Run("click shop.Show");
		gm = Singleton<GameManager>.Instance;
		shop = (ShopUIController)Commands.Find(typeof(ShopUIController));
	}

	[Fact]
	public void OnlyAPaidPurchaseGrantsThePackAndRemovesInterstitials()
	{
		// Reused to compare the interstitial's printed output before and after a paid purchase.
		const string interstitial = "click AdsManager.ShowInterstitial Chatbot false";
		Commands.Run("click ShopUIController.BuyCoins");
		Commands.Run("click ShopUIController.SelectGemIAP 3");
		Commands.Run("click ShopUIController.BuyGems");
		Assert.Equal(0, gm.model.coins);
		Assert.Equal(0, gm.model.gems);
		Assert.Contains("[Ad] interstitial", HostTests.Printed(interstitial));

		BillingStore.answerPaid = true;
		try {
			Commands.Run("click ShopUIController.BuyCoins");
			// The gem pack selected earlier (3) is still selected for this purchase.
			Commands.Run("click ShopUIController.BuyGems");
		} finally {
			BillingStore.answerPaid = false;
		}
		Assert.Equal(12500, gm.model.coins);
		Assert.Equal(3000, gm.model.gems);
		Assert.DoesNotContain("[Ad]", HostTests.Printed(interstitial));
	}

	[Fact]
	public void ABoxIsBoughtWithEnoughGemsAndNothingIsSpentWithTooFew()
	{
		int opened = 0;
		Action onOpen = () => opened++;
		GameManager.onOpenPurchasedBlingBox += onOpen;
		try {
			gm.model.gems = 60;
			BlingBox before = RewardController.purchasedBlingBox;
			// Box 2 costs more than 60 gems, so nothing changes.
			Commands.Run("click ShopUIController.BuyBox 2");
			Assert.Equal(60, gm.model.gems);
			Assert.Same(before, RewardController.purchasedBlingBox);
			Assert.Equal(0, opened);

			// Box 1 takes 50 gems: 60 leaves 10.
			Commands.Run("click ShopUIController.BuyBox 1");
			Assert.Equal(10, gm.model.gems);
			Assert.Equal(BlingBox.Types.Regular, RewardController.purchasedBlingBox.type);
			Assert.Equal(1, opened);

			// The game closes before the box is accepted: the next start accepts it.
			Bling[] blings = RewardController.purchasedBlingBox.blings;
			EngineLoop.Reset();
			TestStart.Relaunch();
			MainScene.Build();
			EngineLoop.Run(0.1f);
			Assert.Null(RewardController.purchasedBlingBox);
			Assert.True(blings.All(InventoryController.Contains));
		} finally {
			GameManager.onOpenPurchasedBlingBox -= onOpen;
		}
	}

	[Fact]
	public void FreeGemVideoStopsAtTheDailyLimitAndResetsOnANewDay()
	{
		ConfigModel config = Singleton<ConfigManager>.Instance.model;
		config.gemVideoReward = 5;
		config.gemVideoDailyMax = 1;

		Commands.Run("click ShopUIController.ShowVideo");
		Assert.Equal(5, gm.model.gems);
		Assert.False(shop.videoIndicator.activeSelf);

		Commands.Run("click ShopUIController.ShowVideo");
		Assert.Equal(5, gm.model.gems);
		Assert.Contains(Alert.pending, a => a.message.Contains("daily limit"));

		// Moving the last watch back a day makes the daily limit count from zero again.
		gm.model.lastGemVideoWatched = DateTime.Now.AddDays(-1);
		Commands.Run("click ShopUIController.ShowVideo");
		Assert.Equal(10, gm.model.gems);
		Assert.Equal(1, gm.model.totalGemVideosWatched);
	}
}
