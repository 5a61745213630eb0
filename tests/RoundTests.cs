/*
 * Plays whole rounds through text commands against a freshly built main scene. Each test starts as
 * a new player through the constructor. Play sets the AI and pill counts, clicks Play and then
 * stops every AI player, so only the main player moves unless a test moves something itself. Steer
 * sends a direction and then waits, so each call moves the main player for that many seconds.
 * Handlers added to GameManager's static events are removed in finally blocks, so later tests are
 * not affected by them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PaperPlaneTools;
using UnityEngine;
using Xunit;

public class RoundTests
{
	/// <summary>
	/// Set after the new-player start and the scene build; xUnit creates a new instance for each
	/// test, so every test repeats that setup.
	/// </summary>
	readonly GameManager gameManager;

	public RoundTests()
	{
		TestStart.NewPlayer("round");
		MainScene.Build();
		gameManager = Singleton<GameManager>.Instance;
	}

	/// <summary>
	/// Plays a round with that many AI players, who stay in their bases, and that many pills.
	/// </summary>
	MainPlayerController Play(int aiPlayers, int pills = 0)
	{
		// Both counts are written before the Play click, and the AI players are looked up only
		// after it.
		gameManager.numAIPlayers = aiPlayers;
		UnityEngine.Object.FindObjectOfType<PillPoolController>().numPills = pills;
		Commands.Run("click GameManager.Play");
		foreach (AIPlayerController ai in UnityEngine.Object.FindObjectsOfType<AIPlayerController>())
			ai.speed = 0f;
		return UnityEngine.Object.FindObjectOfType<MainPlayerController>();
	}

	static void Steer(Vector2 direction, float seconds)
	{
		// InvariantCulture keeps a dot as the decimal mark in any locale, so 0.8 is sent as "0.8"
		// and never as "0,8".
		Commands.Run(string.Format(CultureInfo.InvariantCulture, "steer {0} {1}", direction.x, direction.y));
		Commands.Run(string.Format(CultureInfo.InvariantCulture, "wait {0}", seconds));
	}

	/// <summary>
	/// The main player's way towards the map's centre, where a few cells out are on the map.
	/// </summary>
	static Vector2 Inwards(PlayerController player)
	{
		Vector2 position = player.headController.transform.position;
		// A head within 0.5 of the origin has no usable inward direction, so (1, 0) is used. At
		// (3, 4) the result is (-0.6, -0.8).
		return position.magnitude > 0.5f ? (position * -1f).normalized : new Vector2(1f, 0f);
	}

	[Fact]
	public void SteeringOutAndBackCapturesTheLoopWithScoreBlocksHalosAndFirstPlace()
	{
		var halos = new List<int>();
		int checks = 0;
		Action<int> onHalo = v => halos.Add(v);
		Action onCheck = () => checks++;
		GameManager.onShowPlayerHalo += onHalo;
		GameManager.onShowCheckHalo += onCheck;
		try {
			MainPlayerController main = Play(1);
			Assert.True(gameManager.isPlaying);
			Assert.Equal(19, main.blocks);
			Assert.Equal(2, main.leaderboardPlace);
			// side is d turned a quarter turn counterclockwise: d = (1, 0) gives side = (0, 1).
			Vector2 d = Inwards(main), side = new Vector2(-d.y, d.x);

			Steer(d, 0.8f);
			Assert.Equal(PlayerFSM.States.Outside, main.fsm.state);
			Assert.True(main.timeOutside > 0f);
			Steer(side, 0.8f);
			// Back short of the start's row, so that a base by a corner of the map keeps the loop on it
			Steer(d * -1f, 0.6f);
			// The last leg runs back along the first sideways leg into the base, which closes the
			// loop.
			Steer(side * -1f, 0.8f);

			Assert.Equal(PlayerFSM.States.Inside, main.fsm.state);
			Assert.Equal(0f, main.timeOutside);
			// A new player's round starts with 19 blocks, so everything above 19 was captured by
			// the loop.
			Assert.True(main.blocks > 19);
			Assert.Equal(main.blocks, main.score);
			Assert.Equal(main.blocks - 19, main.blocksCaptured);
			// Exactly one player halo must fire, and its value must be the captured count.
			Assert.Equal(new[] { main.blocksCaptured }, halos);
			Assert.Equal(1, main.leaderboardPlace);
			Assert.Equal(1, checks);
			Assert.Equal(main.score, gameManager.model.totalScore);
		} finally {
			GameManager.onShowPlayerHalo -= onHalo;
			GameManager.onShowCheckHalo -= onCheck;
		}
	}

	[Fact]
	public void ATrailHitKillsTheTrailsOwnerCreditsTheKillerAndTheGameOverDepositsTheCoins()
	{
		MainPlayerController main = Play(1);
		AIPlayerController ai = UnityEngine.Object.FindObjectOfType<AIPlayerController>();
		Steer(Inwards(main), 0.8f);
		// Stopping the main player keeps its trail where it is.
		main.speed = 0f;
		MapController map = main.mapController;
		// Finds the first neighbour of a home-base cell that holds the main player's trail, which
		// is a trail cell right next to the base.
		Gamelogic.Grids.PointyHexPoint trailCell = main.homebase.SelectMany(c => c.GetNeighbors()).First(p => map.TrailOf(p) == main);

		ai.headController.Initiate(map.GetPosition(trailCell));
		Commands.Run("wait 0.1");

		Assert.Equal(PlayerStatusType.Dead_TrailHit, main.status);
		Assert.Same(ai, main.killedByPlayer);
		Assert.Equal(1, ai.kills);
		Assert.Equal(1, ai.killsOutside);
		Assert.Equal(PlayerStatusType.Alive, ai.status);

		// Too few blocks for a continue: the game ends after the death animation
		Commands.Run("wait 1.5");
		// No pending alert means no continue was offered.
		Assert.Empty(Alert.pending);
		Assert.False(gameManager.isPlaying);
		Assert.True(gameManager.gameoverPanel.isVisible);
		Assert.Equal(ai.playerName + " cut your trail.", gameManager.gameoverStatus.text);
		// coins * 5 + score * (0.125, 0.25 or 1.5) + kills * 2
		Assert.Contains(gameManager.lastCoinsAcquired, new[] { 0.125f, 0.25f, 1.5f }.Select(m => (int)(19 * m)));
		// A new player starts with no coins, so the balance equals what this game deposited.
		Assert.Equal(gameManager.lastCoinsAcquired, gameManager.model.coins);
		Assert.Equal(1, gameManager.model.totalGamesCompleted);
		ButtonPanelController buttons = UnityEngine.Object.FindObjectOfType<ButtonPanelController>();
		Assert.True(buttons.buttonPanel.gameObject.activeSelf);
		Assert.False(buttons.buttonPanel.isVisible);
		Commands.Run("click ButtonPanelController.Toggle");
		Assert.True(buttons.buttonPanel.isVisible);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<PlayerController>());
	}

	[Fact]
	public void TheContinueIsOfferedAtEnoughBlocksItsVideoRevivesInPlaceAndClosingItEnds()
	{
		MainPlayerController main = Play(0);
		main.speed = 0f;
		// Exactly the threshold is enough for the offer.
		main.blocks = GameSettings.minContinueBlocks;
		main.Kill(PlayerStatusType.Dead_EdgeHit);
		Commands.Run("wait 1.5");
		Assert.True(gameManager.isPlaying);
		// The player waits in Limbo while the offer is open.
		Assert.Equal(PlayerFSM.States.Limbo, main.fsm.state);
		Assert.Equal("Continue?", Assert.Single(Alert.pending).title);

		// Accepting the alert plays the video and revives the player.
		Commands.Run("alert positive");
		Commands.Run("wait 0.5");
		Assert.Equal(PlayerStatusType.Alive, main.status);
		Assert.Equal(PlayerFSM.States.Inside, main.fsm.state);
		Assert.Equal(1, gameManager.numContinues);
		Assert.True(main.homebase.Contains(main.headController.cell.Value));
		Assert.True(InControl.TouchManager.Instance.controlsEnabled);

		// The back key closes the offer without a button: that declines it.
		main.Kill(PlayerStatusType.Dead_HeadHit);
		Commands.Run("wait 1.5");
		Commands.Run("key Escape");
		Assert.False(gameManager.isPlaying);
		Assert.Equal("You crashed head on.", gameManager.gameoverStatus.text);
	}

	[Fact]
	public void TheSpeedPillSpeedsThePlayerUpWithItsIndicatorForItsTime()
	{
		MainPlayerController main = Play(0, 1);
		main.speed = 0f;
		// The pool places a pill at a random point, one try a frame.
		Commands.Run("wait 1");
		Pill pill = UnityEngine.Object.FindObjectsOfType<Pill>().First();
		// Moving the pill onto the head makes the player pick it up on the next frame.
		pill.transform.position = main.headController.transform.position;
		Commands.Run("wait 0.1");

		Assert.Same(main, pill.player);
		Assert.Same(pill, main.pill);
		Assert.Equal(1.4f, main.speedMultiplier);
		Assert.Equal(1, main.powerupsAcquired);
		Assert.True(gameManager.pillIndicator.gameObject.activeSelf);
		Assert.Equal("Speed 150%", gameManager.pillIndicator.status.text);

		// Ten seconds outlast the pill's effect, after which the pill object is gone.
		Commands.Run("wait 10");
		Assert.Equal(1f, main.speedMultiplier);
		Assert.Null(main.pill);
		Assert.False(gameManager.pillIndicator.gameObject.activeSelf);
		Assert.DoesNotContain(pill, UnityEngine.Object.FindObjectsOfType<Pill>());
	}
}
