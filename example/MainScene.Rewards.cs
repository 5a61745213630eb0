/*
 * Builds the box-reward interface: a controller on the main menu with box slots and checkmarks, a
 * hidden reward panel under the canvas whose five groups start off, and the box, burst and reward
 * prefabs. The back button gets the same five group objects as its box panels.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class MainScene
{
	/// <summary>
	/// The four box slots and the checkmarks on the main menu; the box panel with its five groups
	/// over the canvas; the box, burst and reward prefabs.
	/// </summary>
	static partial void BuildRewards()
	{
		RewardUIController rewards = Ui.Add<RewardUIController>(backButton.mainmenuPanel.transform, "Rewards");
		rewards.rewardPanel = Panel("rewardPanel");
		Transform panel = rewards.rewardPanel.transform;
		rewards.unlockGroup = Ui.Child(panel, "unlockGroup", false);
		rewards.deliveryGroup = Ui.Child(panel, "deliveryGroup", false);
		rewards.openStartGroup = Ui.Child(panel, "openStartGroup", false);
		rewards.openViewGroup = Ui.Child(panel, "openViewGroup", false);
		rewards.openAcceptGroup = Ui.Child(panel, "openAcceptGroup", false);
		rewards.videoButton = Ui.Child(rewards.deliveryGroup.transform, "videoButton");
		rewards.instantButton = Ui.Child(rewards.deliveryGroup.transform, "instantButton");
		rewards.deliveryTimeLeft = Ui.Add<Text>(rewards.deliveryGroup.transform, "deliveryTimeLeft");
		rewards.instantOpenGems = Ui.Add<Text>(rewards.instantButton.transform, "instantOpenGems");
		rewards.changeButton = Ui.Child(rewards.openAcceptGroup.transform, "changeButton");
		rewards.boxRoot = Ui.Child(panel, "boxRoot");
		rewards.burstRoot = Ui.Child(panel, "burstRoot");
		rewards.rewardRoot = Ui.Child(rewards.openAcceptGroup.transform, "rewardRoot");
		rewards.boxPrefabRegular = BoxPrefab("BlingBoxRegular");
		rewards.boxPrefabBig = BoxPrefab("BlingBoxBig");
		rewards.boxPrefabBigazz = BoxPrefab("BlingBoxBigazz");

		BurstItemUI burst = Ui.Prefab("BurstItem").AddComponent<BurstItemUI>();
		// Fill must run before Hidden, because it is what creates the common, rare and epic
		// children that Hidden switches off.
		burst.gameObject.AddComponent<RectTransform>();
		Ui.Fill(burst);
		rewards.burstPrefab = Hidden(burst.gameObject, burst.common, burst.rare, burst.epic);

		RewardListItem item = Ui.Prefab("RewardListItem").AddComponent<RewardListItem>();
		Ui.Fill(item);
		// amount is a component, so its object is the one hidden.
		rewards.rewardPrefab = Hidden(item.gameObject, item.duplicate, item.banner, item.coin, item.gem, item.amount.gameObject);

		rewards.box = new BlingBoxUI[RewardModel.maxBlingBoxes];
		for (int i = 0; i < rewards.box.Length; i++)
			Ui.Fill(rewards.box[i] = Ui.Add<BlingBoxUI>(rewards.transform, "box" + i));
		// Fill builds an array only when it is named with a length: checkmarks0 upward,
		// RewardModel.maxCheckmarks of them, all switched off below.
		Ui.Fill(rewards, ("checkmarks", RewardModel.maxCheckmarks));
		foreach (GameObject check in rewards.checkmarks)
			check.SetActive(false);

		backButton.bbUnlockPanel = rewards.unlockGroup;
		backButton.bbDeliveryPanel = rewards.deliveryGroup;
		backButton.bbOpenStartPanel = rewards.openStartGroup;
		backButton.bbOpenViewPanel = rewards.openViewGroup;
		backButton.bbOpenAcceptPanel = rewards.openAcceptGroup;
	}

	/// <summary>The parts of a prefab that its code turns on.</summary>
	static GameObject Hidden(GameObject prefab, params GameObject[] parts)
	{
		// With no parts, the prefab comes back untouched.
		foreach (GameObject part in parts)
			part.SetActive(false);
		return prefab;
	}
}
