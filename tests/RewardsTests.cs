/*
 * Covers bling boxes and their rewards: the new player's starting slots, unlocking, expediting,
 * opening, a single reopen and accepting, gem prices for opening early, checkmarks that earn a
 * box, duplicate blings paid out in gems, and the reward screens and test scenes driven by click
 * commands. TestStart.Relaunch checks that box state and inventory persist across a restart. The
 * UI tests build the main scene and run the engine loop before clicking.
 */
using System;
using System.Linq;
using PaperPlaneTools;
using UnityEngine;
using Xunit;

public class RewardsTests
{
	public RewardsTests()
	{
		TestStart.NewPlayer("rewards");
	}

	static GameManagerModel user { get { return Singleton<GameManager>.Instance.model; } }

	[Fact]
	public void NewPlayersBoxIsUnlockedExpeditedOpenedReopenedOnceAndAccepted()
	{
		BlingBox[] slots = RewardController.model.blingBoxes;
		// A new player starts with a sent box in slot 0, a ready box in slot 1 and slot 2 empty.
		Assert.Equal(BlingBox.States.Sent, slots[0].state);
		Bling[] firstBlings = slots[0].blings;
		Assert.Equal(BlingBox.States.Ready, slots[1].state);
		Assert.Null(slots[2]);

		// Once slot 1 is unlocked, canOpenBox is false and the box can't be opened yet.
		Assert.True(slots[1].Unlock());
		Assert.False(RewardController.canOpenBox);
		Assert.False(slots[1].Open());
		DateTime? deliveredAt = slots[1].deliveredAt;

		TestStart.Relaunch();
		// After relaunch slot 0 keeps its blings and slot 1 is the box in transit, with an
		// unchanged delivery time.
		Assert.Equal(firstBlings, RewardController.model.blingBoxes[0].blings);
		BlingBox box = RewardController.currentBoxInTransit;
		Assert.Same(RewardController.model.blingBoxes[1], box);
		Assert.Equal(deliveredAt, box.deliveredAt);

		BlingBox opened = box;
		Action<BlingBox> onOpen = b => opened = b;
		GameManager.onOpenBlingBox += onOpen;
		try {
			RewardController.Expedite();
			// opened starts as the box, so null here shows the first Expedite passed null to
			// onOpenBlingBox while the box stayed Sending.
			Assert.Null(opened);
			Assert.Equal(BlingBox.States.Sending, box.state);
			// Cuts the remaining time so that one more Expedite finishes delivery and raises
			// onOpenBlingBox with this box.
			box.ReduceTime(box.hoursToOpen * 60 - GameSettings.blingExpedite - 1);
			RewardController.Expedite();
		} finally {
			GameManager.onOpenBlingBox -= onOpen;
		}
		Assert.Same(box, opened);
		Assert.Equal(BlingBox.States.Sent, box.state);
		Assert.Single(box.blings);

		Assert.True(box.Open());
		// Reopen is allowed once: it succeeds after Open and leaves the state Opened, then it
		// fails.
		Assert.True(box.Reopen());
		Assert.Equal(BlingBox.States.Opened, box.state);
		Assert.False(box.Reopen());
		Bling bling = box.blings[0];

		Assert.True(box.Accept());
		Assert.Equal(BlingBox.States.Accepted, box.state);
		// Accepting empties slot 1 and lets a box be opened again; after relaunch one box remains
		// and the accepted bling is in the inventory.
		Assert.Null(RewardController.model.blingBoxes[1]);
		Assert.True(RewardController.canOpenBox);

		TestStart.Relaunch();
		Assert.Equal(1, RewardController.numBlingBoxes);
		Assert.Equal(BlingBox.States.Sent, RewardController.model.blingBoxes[0].state);
		Assert.True(InventoryController.Contains(bling));
	}

	[Fact]
	public void OpenWithGemsIsRefusedWhenShortAndPaysForTheTimeLeft()
	{
		BlingBox sending = RewardController.model.blingBoxes[1];
		sending.Unlock();
		sending.ReduceTime(60);
		int cost = sending.gemsToOpen;
		// The cost is CostForTime of the minutes left after the 60-minute cut, 179 here.
		Assert.Equal(BlingFactory.CostForTime(179), cost);

		user.gems = cost - 1;
		Assert.False(sending.CanOpenWithGems);
		Assert.False(sending.OpenWithGems());
		Assert.Equal(BlingBox.States.Sending, sending.state);
		// One gem short, nothing is charged and the box stays Sending; with two to spare it opens
		// and exactly the cost is taken, leaving 2.
		Assert.Equal(cost - 1, user.gems);

		user.gems = cost + 2;
		Assert.True(sending.OpenWithGems());
		Assert.Equal(BlingBox.States.Opened, sending.state);
		Assert.Equal(2, user.gems);

		// A box still waiting to be unlocked costs the full wait.
		var ready = new BlingBox(BlingBox.Types.Regular);
		user.gems = 100;
		Assert.True(ready.OpenWithGems());
		Assert.Equal(100 - BlingFactory.CostForTime(GameSettings.blingWaitTime), user.gems);
	}

	[Fact]
	public void CheckmarksStopAtTheMaximumAndTheThirdGivesABox()
	{
		var model = new RewardModel();
		for (int i = 0; i < 4; i++)
			model.AddCheckmark();
		Assert.Equal(RewardModel.maxCheckmarks, model.checkmarks);

		// ProcessReward at the maximum resets checkmarks to 0 and places a Ready box in slot 0.
		Assert.True(model.ProcessReward());
		Assert.Equal(0, model.checkmarks);
		Assert.Equal(BlingBox.States.Ready, model.blingBoxes[0].state);
	}

	[Fact]
	public void AcquireReturnsTheBlingsAlreadyOwnedAndAcceptPaysGemsForThem()
	{
		Bling rare = BlingFactory.RandomBling(BlingType.Rarity.Rare);
		Bling common = BlingFactory.RandomBling(BlingType.Rarity.Common);
		// Acquire returns the blings already owned: none on the first call, then only rare on the
		// second.
		Assert.Empty(InventoryController.Acquire(new[] { rare }));
		Assert.Equal(new[] { rare }, InventoryController.Acquire(new[] { common, rare }));
		InventoryController.Clear();
		Assert.False(InventoryController.Contains(rare));

		// The box may hold the blings above: it starts from an empty inventory
		var box = new BlingBox(BlingBox.Types.Big, BlingBox.RewardTypes.Recipe1, true);
		// The box's first two blings are made owned before accepting; from 0 gems, the payout
		// equals the sum of GemsForBling over them.
		Bling[] owned = box.blings.Take(2).ToArray();
		InventoryController.Acquire(owned);
		user.gems = 0;
		box.Open();
		box.Accept();
		Assert.Equal(owned.Sum(BlingFactory.GemsForBling), user.gems);
	}

	[Fact]
	public void FirstPlaceEarnsOneCheckmarkAndTheThirdAlertsWhenTheSlotsAreFull()
	{
		MainScene.Build();
		EngineLoop.Run(0.5f);
		// Slots 0 and 1 already hold the starter boxes, so filling the rest leaves no free slot.
		for (int i = 2; i < RewardModel.maxBlingBoxes; i++)
			RewardController.model.blingBoxes[i] = new BlingBox(BlingBox.Types.Regular);
		RewardController.model.checkmarks = 2;

		var go = new GameObject("Player");
		// The object is inactive, so Unity calls none of its Start or Update methods; the events
		// are raised by hand.
		go.SetActive(false);
		var player = go.AddComponent<MainPlayerController>();
		RewardController.Subscribe(player);
		player.onLeaderboardFirstUpdate(player);
		player.onLeaderboardFirstUpdate(player);
		RewardController.Unsubscribe(player);
		// From 2, the two first-place events raise the count to 3, not 4.
		Assert.Equal(3, RewardController.numCheckMarks);

		Commands.Run("click RewardUIController.UpdateCheckmarks");
		Assert.Contains(Alert.pending, a => a.message.StartsWith("You don't have any open bling box spaces"));
		// With every slot full, the checkmark update alerts and drops the count back to 2 instead
		// of making a box.
		Assert.Equal(2, RewardController.numCheckMarks);
	}

	[Fact]
	public void BoxPanelsOpenAndAcceptAndTheirEscapeLayersAct()
	{
		MainScene.Build();
		EngineLoop.Run(0.5f);
		var ui = (RewardUIController)Commands.Find(typeof(RewardUIController));
		Assert.False(ui.box[0].unlockBanner.activeSelf);
		Assert.False(ui.box[1].openBanner.activeSelf);

		// Clicking the ready box in slot 1 shows the unlock group; unlocking switches to the
		// delivery group with ffBanner shown.
		Commands.Run("click RewardUIController.ClickBox 1");
		Assert.True(ui.unlockGroup.activeSelf);
		Commands.Run("click RewardUIController.Unlock");
		Assert.True(ui.deliveryGroup.activeSelf);
		Assert.True(ui.box[1].ffBanner.activeSelf);
		// A negative cut adds a day to the wait, so the time text starts with 27h 59m.
		RewardController.model.blingBoxes[1].ReduceTime(-24 * 60);
		Commands.Run("click RewardUIController.UpdateUI");
		Assert.StartsWith("27h 59m", ui.box[1].timeText.text);
		// The reminder offer appears once; after it is answered, another ReminderPopup queues
		// nothing.
		Assert.Contains(Alert.pending, a => a.message == "Do you want to know when your bling box is ready to open?");
		Alert.Press(true);
		Singleton<ReminderManager>.Instance.ReminderPopup("Again?");
		Assert.Empty(Alert.pending);
		Commands.Run("key Escape");
		Assert.False(ui.rewardPanel.gameObject.activeSelf);

		Commands.Run("click RewardUIController.ClickBox 0");
		Assert.True(ui.openStartGroup.activeSelf);
		Commands.Run("key Escape");
		// Escape from the open start group opens box 0 instead of closing the panel, and the view
		// and accept groups follow after the waits.
		Assert.Equal(BlingBox.States.Opened, RewardController.model.blingBoxes[0].state);
		Commands.Run("wait 2.2");
		Assert.True(ui.openViewGroup.activeSelf);
		Assert.Single(ui.burstRoot.transform.Cast<Transform>());
		Commands.Run("wait 1.5");
		Assert.True(ui.openAcceptGroup.activeSelf);
		Assert.True(ui.changeButton.activeSelf);
		Assert.Single(ui.rewardRoot.transform.Cast<Transform>());

		Commands.Run("key Escape");
		// Escape on the accept group accepts the box, empties slot 0, hides its image and closes
		// the panel.
		Assert.Null(RewardController.model.blingBoxes[0]);
		Assert.False(ui.box[0].boxImage.activeSelf);
		Assert.False(ui.rewardPanel.gameObject.activeSelf);
	}

	[Fact]
	public void TestScreensCreateOpenAndReopenBoxes()
	{
		MainScene.Build("BlingBoxTest");
		var test = (BlingBoxTest)Commands.Find(typeof(BlingBoxTest));
		// The box type is chosen by setting the dropdown's caption text; the box is created Sent
		// with ten blings, one per line.
		test.BlingBoxTypeOption.captionText.text = "Bigazz";
		Commands.Run("click BlingBoxTest.Create");
		Assert.Equal("Sent", test.textState.text);
		Assert.Equal(10, test.textBlings.text.Split('\n').Length);
		Commands.Run("click BlingBoxTest.Open");
		Commands.Run("click BlingBoxTest.Reopen");
		Assert.Equal("True", test.textDidReopen.text);
		Commands.Run("click BlingBoxTest.Accept");
		Assert.Equal("Accepted", test.textState.text);

		EngineLoop.Reset();
		MainScene.Build("BoxAnimationTest");
		var anim = (BoxAnimationTest)Commands.Find(typeof(BoxAnimationTest));
		Commands.Run("click BoxAnimationTest.Create 1");
		Commands.Run("click BoxAnimationTest.Open");
		BlingBoxAnimUI box = anim.root.GetComponentInChildren<BlingBoxAnimUI>();
		// Create 1 makes a Big box; its open animation state is reached only after the one-second
		// wait, and Clear removes every child of the root.
		Assert.Equal(BlingBox.Types.Big, box.boxType);
		Assert.NotEqual("Open Box Anim", box.boxOpen.currentState);
		Commands.Run("wait 1");
		Assert.Equal("Open Box Anim", box.boxOpen.currentState);
		Commands.Run("click BoxAnimationTest.Clear");
		Assert.Empty(anim.root.transform.Cast<Transform>());
	}
}
