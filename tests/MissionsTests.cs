/*
 * Tests the mission ladder: skipping and claiming goals through the missions screen, goals
 * completing from MainPlayerController events, the completion popdowns, a total-type goal measured
 * from when its set became ready, and the mapping of each mission type to its class. The
 * constructor gives each test a new player, clears queued alerts, and resets MissionFactory before
 * loading the current set.
 */
using System;
using System.Linq;
using PaperPlaneTools;
using UnityEngine;
using Xunit;

public class MissionsTests
{
	public MissionsTests()
	{
		TestStart.NewPlayer("missions");
		Alert.pending.Clear();
		// The ladder is static: start every test from a new user's first set.
		MissionFactory.Reset();
		MissionFactory.UpdateMissionSet();
	}

	static GameManagerModel user { get { return Singleton<GameManager>.Instance.model; } }

	static MainPlayerController NewPlayer()
	{
		return new GameObject("MainPlayer").AddComponent<MainPlayerController>();
	}

	[Fact]
	public void SkipIsRefusedWithoutCoins()
	{
		MainScene.Build();
		Commands.Run("click missions.Show");
		// The new player has no coins, so the skip shows the localised shortage alert and the goal
		// stays incomplete.
		Commands.Run("click MissionUIController.SkipMission 0");

		Assert.Equal(I2.Loc.LocalizationManager.GetTranslation("alert/lackscoins"), Alert.pending.Single().message);
		Commands.Run("alert positive");
		Assert.False(MissionFactory.missionSet.missionData[MissionId.Id1].completed);
		Assert.Equal(0, user.coins);
	}

	[Fact]
	public void ClaimMovesToTheNextSetWhichWaitsUntilExpedited()
	{
		MainScene.Build();
		ConfigModel config = Singleton<ConfigManager>.Instance.model;
		config.missionSetWaitTime = 540;
		config.missionSetExpedite = 180;
		MissionSet first = MissionFactory.missionSet;
		// Exactly enough coins to skip all three goals at the set's skip price; each skip is
		// confirmed on its alert and the balance ends at 0.
		user.coins = 3 * first.skip;
		Commands.Run("click missions.Show");
		for (int i = 0; i < 3; i++) {
			Commands.Run("click MissionUIController.SkipMission " + i);
			Commands.Run("alert positive");
		}
		Assert.Equal(0, user.coins);
		Assert.True(first.completed);

		Commands.Run("click MissionUIController.ClaimMissionReward");
		Assert.Equal(first.reward, user.gems);
		// Claiming an already claimed set returns 0, as does claiming the next set before it is
		// ready.
		Assert.Equal(0, first.Claim());
		Assert.Equal(0, MissionFactory.NextMissionSet(first).Claim());
		MissionSet next = MissionFactory.missionSet;
		Assert.Equal(MissionSetId.Set0002, next.setId);
		Assert.True(next.isWaiting);
		Assert.False(next.isReady);
		// A wait of 540 minutes from the config; the one-minute range allows for time passing
		// during the test.
		Assert.InRange(next.waitingTime.TotalMinutes, 539, 540);
		MissionUIController screen = UnityEngine.Object.FindObjectOfType<MissionUIController>();
		Assert.True(screen.missionsSetLock.activeSelf);
		Assert.True(screen.missionsDoubleReward.activeSelf);

		Commands.Run("click MissionUIController.DoubleMissionReward");
		Commands.Run("click MissionUIController.ExpediteMissionSet");
		Assert.Equal(2 * first.reward, user.gems);
		// Expediting takes 180 minutes off, 540 - 180 = 360, shown as 5h 59m because a few seconds
		// have already elapsed; the double reward brings gems to twice the set reward.
		Assert.InRange(next.waitingTime.TotalMinutes, 359, 360);
		Assert.Equal("5h 59m", screen.timeText.text);
	}

	[Fact]
	public void RoundTypesCompleteFromTheirPlayerEventsStayCompletedAndPopDown()
	{
		MainScene.Build();
		// The screen is hidden while the goals complete, and shows them when opened again.
		Commands.Run("click missions.Show");
		Commands.Run("key Escape");
		MissionSet set = MissionFactory.missionSet;
		Mission kills = set.missionData[MissionId.Id3];
		Assert.Equal(MissionType.Types.Kills, kills.type);
		MainPlayerController player = NewPlayer();
		int completions = 0;
		Action<Mission> onComplete = m => completions++;
		MissionFactory.onMissionComplete += onComplete;
		try {
			MissionFactory.Subscribe(player);
			// With kills still at 0 this update doesn't complete the goal.
			player.onKillsUpdate(player);
			Assert.False(kills.completed);
			// Reaching variance completes it; the repeated update and the re-subscription with
			// kills back at 0 neither fire onMissionComplete again nor undo the completion.
			player.kills = kills.variance;
			player.onKillsUpdate(player);
			player.onKillsUpdate(player);
			MissionFactory.Unsubscribe(player);
			MissionFactory.Subscribe(player);
			player.kills = 0;
			player.onKillsUpdate(player);
		} finally {
			MissionFactory.onMissionComplete -= onComplete;
		}
		Assert.True(kills.completed);
		Assert.Equal(1, completions);
		Assert.False(set.completed);
		Commands.Run("click missions.Show");
		// The third checkmark shows the completed kills goal once the screen reopens.
		Assert.True(UnityEngine.Object.FindObjectOfType<MissionUIController>().missionsCheckmark[2].gameObject.activeSelf);

		PopdownController popdown = UnityEngine.Object.FindObjectOfType<PopdownController>();
		// Half a second in, the mission popdown shows the kills goal's description; two more
		// seconds later it has closed.
		EngineLoop.Run(0.5f);
		Assert.True(popdown.missionPopdown.gameObject.activeSelf);
		Assert.Equal(kills.description, popdown.missionDescription.text);
		EngineLoop.Run(2f);
		Assert.False(popdown.missionPopdown.gameObject.activeSelf);

		// The other two goals finish the set: its popdown follows the last goal's.
		player.blocks = 50;
		// 50 blocks and 5 seconds outside finish the other two goals, completing the set.
		player.onHomebaseIncrease(player);
		player.timeOutside = 5f;
		player.onOutsideUpdate(player);
		Assert.True(set.completed);
		EngineLoop.Run(2f);
		Assert.True(popdown.missionSetPopdown.gameObject.activeSelf);
		Assert.Equal("Mission set complete! Claim your 5 gems.", popdown.missionSetDescription.text);
	}

	[Fact]
	public void ATotalTypeCountsTheStatsFromWhenTheSetBecameReady()
	{
		GameManager gm = Singleton<GameManager>.Instance;
		// 500 score and 30 seconds are recorded before the set is ready; OnMissionSetReady takes
		// its baseline after them, so they don't count toward the 100-point target.
		gm.SaveStats(500, 0f, 0, 0, 30d);
		MissionSet set = MissionFactory.missionSet;
		Mission total = new Mission(set.setId, MissionId.Id1, MissionType.Types.TotalScore, 100);
		total.OnMissionSetReady(set);
		MainPlayerController player = NewPlayer();
		int completions = 0;
		total.onComplete += m => completions++;

		total.Subscribe(player);
		// None of these calls finishes a game, so the current score goes 60, 100, 300; 60 falls
		// short and 100 completes the goal, and the re-subscription and later update don't fire
		// onComplete again.
		gm.SaveStats(60, 0f, 0, 0, 0d);
		player.onScoreUpdate(player);
		Assert.False(total.completed);
		gm.SaveStats(100, 0f, 0, 0, 0d);
		player.onScoreUpdate(player);
		gm.SaveStats(300, 0f, 0, 0, 0d);
		player.onScoreUpdate(player);
		total.Unsubscribe(player);
		total.Subscribe(player);
		player.onScoreUpdate(player);

		Assert.True(total.completed);
		Assert.Equal(1, completions);
	}

	[Fact]
	public void EveryTypeResolvesToItsClass()
	{
		foreach (MissionType.Types type in Enum.GetValues(typeof(MissionType.Types)))
			Assert.Equal("MissionType" + type, type.GetMissionType().GetType().Name);
	}
}
