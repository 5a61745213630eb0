/*
 * Exercises GameManager directly on new GameObjects: currency changes and the UI update event, the
 * user id and balances persisting across a simulated restart, accumulated game stats, and the
 * rewards granted when AdsManager reports rewarded video events. The events are static, so every
 * handler is removed in a finally block to keep it from firing in other tests.
 */
using System;
using UnityEngine;
using Xunit;

public class GameManagerTests
{
	public GameManagerTests()
	{
		TestStart.NewPlayer("gamemanager");
	}

	static GameManager NewGameManager()
	{
		return new GameObject("GameManager").AddComponent<GameManager>();
	}

	/// <summary>
	/// The ads object as the host builds it: AdsManager and AppLovinEventListener on one object.
	/// </summary>
	static AdsManager NewAdsManager()
	{
		var go = new GameObject("AdsManager");
		// SendMessage on this object reaches both components.
		go.AddComponent<AppLovinEventListener>();
		return go.AddComponent<AdsManager>();
	}

	[Fact]
	public void CurrenciesAreSpentDepositedAndSurviveARestart()
	{
		GameManager gm = NewGameManager();
		string userId = gm.model.userId;
		Assert.False(string.IsNullOrEmpty(userId));
		int updates = 0;
		Action onUpdate = () => updates++;
		GameManager.onUpdateUI += onUpdate;
		try {
			gm.model.coins += 100;
			gm.SpendCoins(30, "base", "defaultBase");
			gm.DepositGems(12, 0f, "missionset", false);
			gm.SpendGems(5, "openblingbox", "default");
		} finally {
			GameManager.onUpdateUI -= onUpdate;
		}
		// Three of the four changes raised onUpdateUI; the direct coins += 100 raised nothing.
		Assert.Equal(3, updates);

		// Reset and Reload simulate a restart: 100 - 30 = 70 coins and 12 - 5 = 7 gems must come
		// back from the saved prefs.
		EngineLoop.Reset();
		PlayerPrefs.Reload();
		gm = NewGameManager();
		Assert.Equal(userId, gm.model.userId);
		Assert.Equal(70, gm.model.coins);
		Assert.Equal(7, gm.model.gems);
	}

	[Fact]
	public void StatsCountTheCurrentGameOnceAndEachFinishedGame()
	{
		GameManager gm = NewGameManager();
		gm.SaveStats(10, 1f, 10, 0, 0d);
		gm.SaveStats(25, 2f, 12, 1, 0d);
		gm.SaveStats(30, 2.5f, 11, 2, 42.5d);
		gm.SaveStats(5, 0.5f, 5, 0, 0d);

		// The first three calls report one game as it grows, and the third, with 42.5 seconds,
		// finishes it; the fourth is a new current game. Totals take each game's latest figures
		// once: score 30 + 5 = 35, blocks 11 + 5 = 16, kills 2 + 0 = 2, one completed game.
		Assert.Equal(35, gm.model.totalScore);
		Assert.Equal(16, gm.model.totalBlocks);
		Assert.Equal(2, gm.model.totalKills);
		Assert.Equal(42.5d, gm.model.totalSeconds);
		Assert.Equal(1, gm.model.totalGamesCompleted);
	}

	[Fact]
	public void EachVideoGrantsTheRewardOfItsType()
	{
		GameManager gm = NewGameManager();
		AdsManager ads = NewAdsManager();
		// Steps let AdsManager's per-frame work run after it is created and after each show
		// request.
		EngineLoop.Step(0.1f);
		bool? continued = null;
		int reopened = 0;
		Action<bool> onContinue = willContinue => continued = willContinue;
		Action onReopen = () => reopened++;
		GameManager.onTerminateContinue += onContinue;
		GameManager.onReopenBlingBox += onReopen;
		try {
			gm.lastMissionReward = 9;
			ads.ShowRewardedVideo(AdVideoEventType.MissionDouble);
			EngineLoop.Step(0.1f);
			// A video closed before its reward was approved pays nothing
			ads.gameObject.SendMessage("onAppLovinEventReceived", "DISPLAYEDREWARDED");
			ads.gameObject.SendMessage("onAppLovinEventReceived", "HIDDENREWARDED");
			ads.ShowRewardedVideo(AdVideoEventType.EndContinue);
			EngineLoop.Step(0.1f);
			ads.ShowRewardedVideo(AdVideoEventType.BoxReopen);
			EngineLoop.Step(0.1f);
		} finally {
			GameManager.onTerminateContinue -= onContinue;
			GameManager.onReopenBlingBox -= onReopen;
		}
		// Gems equal lastMissionReward, 9, from MissionDouble alone; EndContinue passed true to
		// onTerminateContinue and counted one continue, and BoxReopen raised onReopenBlingBox
		// once.
		Assert.Equal(9, gm.model.gems);
		Assert.True(continued);
		Assert.Equal(1, gm.numContinues);
		Assert.Equal(1, reopened);
	}
}
