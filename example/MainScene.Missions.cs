using UnityEngine;
using UnityEngine.UI;

public static partial class MainScene
{
	/// <summary>
	/// The missions screen in the "missions" panel: the set's data (title, reward, percent bar,
	/// Claim and double-reward buttons) or its lock (countdown, expedite button), the three goals
	/// shown in both, and the all-done view. The popdowns sit on the canvas, shown over any screen.
	/// </summary>
	static partial void BuildMissions()
	{
		MissionUIController missions = backButton.missionsPanel.gameObject.AddComponent<MissionUIController>();
		missions.missionsRoot = Ui.Child(missions.transform, "missionsRoot");
		Transform root = missions.missionsRoot.transform;
		missions.missionsSetData = Ui.Child(root, "missionsSetData");
		missions.missionsSetLock = Ui.Child(root, "missionsSetLock");
		missions.missionsComplete = Ui.Child(missions.transform, "missionsComplete");
		Transform data = missions.missionsSetData.transform, setLock = missions.missionsSetLock.transform;
		missions.missionsTitle = Ui.Add<Text>(data, "missionsTitle");
		missions.missionsAward = Ui.Add<Text>(data, "missionsAward");
		missions.missionsPercentComplete = Ui.Add<Text>(data, "missionsPercentComplete");
		missions.missionsBar = Ui.Add<Image>(data, "missionsBar");
		missions.missionsClaimReward = Ui.Child(data, "missionsClaimReward");
		// Shown after a claim, when the set data gives way to the next set's lock
		missions.missionsDoubleReward = Ui.Child(root, "missionsDoubleReward", false);
		missions.timeText = Ui.Add<Text>(setLock, "timeText");
		missions.expediteText = Ui.Add<Text>(setLock, "expediteText");
		// Each goal: its hex, the description, the skip price (the skip button), the checkmark and
		// the lock shown while the set waits.
		missions.missionsDesc = new Text[3];
		missions.missionsNumber = new Text[3];
		missions.missionsCheckmark = new Image[3];
		missions.missionsHex = new Image[3];
		missions.missionsLock = new Image[3];
		for (int i = 0; i < 3; i++) {
			Transform goal = Ui.Child(root, "mission" + (i + 1)).transform;
			missions.missionsHex[i] = Ui.Add<Image>(goal, "missionsHex");
			missions.missionsDesc[i] = Ui.Add<Text>(goal, "missionsDesc");
			missions.missionsNumber[i] = Ui.Add<Text>(goal, "missionsNumber");
			missions.missionsCheckmark[i] = Ui.Add<Image>(goal, "missionsCheckmark");
			missions.missionsLock[i] = Ui.Add<Image>(goal, "missionsLock");
		}

		PopdownController popdown = Ui.Add<PopdownController>(canvas, "Popdown");
		popdown.missionPopdown = Ui.Child(popdown.transform, "missionPopdown", false).AddComponent<Panel>();
		popdown.missionDescription = Ui.Add<Text>(popdown.missionPopdown.transform, "missionDescription");
		popdown.missionSetPopdown = Ui.Child(popdown.transform, "missionSetPopdown", false).AddComponent<Panel>();
		popdown.missionSetDescription = Ui.Add<Text>(popdown.missionSetPopdown.transform, "missionSetDescription");
	}
}
