/*
 * Checks MapController's hex-grid rules on a small map: pathfinding along a homebase edge,
 * capturing an enclosed loop, taking a base down to its last cell, and the three collision deaths.
 * Each test shrinks GameSettings.mapRadius to 10 before building the map, and Dispose restores the
 * saved radius. Players are AIPlayerController components placed at a spawn with a starting
 * radius, and Walk feeds cells to OnHeadEnter in order, each one a head move.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gamelogic.Grids;
using UnityEngine;
using Xunit;

public class MapTests : IDisposable
{
	readonly MapController map;
	/// <summary>
	/// A field initialiser runs before the constructor body, so this holds the radius from before
	/// the overwrite, for Dispose to restore.
	/// </summary>
	readonly int mapRadius = GameSettings.mapRadius;

	public MapTests()
	{
		EngineLoop.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", Path.Combine(Path.GetTempPath(), "map-tests-" + Guid.NewGuid()));
		GameSettings.mapRadius = 10;
		map = new GameObject("map").AddComponent<MapController>();
		map.Build();
	}

	public void Dispose()
	{
		GameSettings.mapRadius = mapRadius;
	}

	static HashSet<PointyHexPoint> Patch(PointyHexPoint center, int radius)
	{
		var cells = new HashSet<PointyHexPoint>();
		// Keeps every offset within hex distance radius of the origin and shifts it to center;
		// radius 1 gives 7 cells and radius 2 gives 19, the starting block counts asserted below.
		for (var y = -radius; y <= radius; y++)
			for (var x = -radius; x <= radius; x++)
				if (MapController.Distance(new PointyHexPoint(x, y), new PointyHexPoint(0, 0)) <= radius)
					cells.Add(new PointyHexPoint(center.X + x, center.Y + y));
		return cells;
	}

	static HashSet<PointyHexPoint> Edge(HashSet<PointyHexPoint> region)
	{
		// A cell is on the edge when any of its neighbours lies outside the region.
		return new HashSet<PointyHexPoint>(region.Where(p => p.GetNeighbors().Any(n => !region.Contains(n))));
	}

	AIPlayerController Player(PointyHexPoint spawn, int radius)
	{
		var player = new GameObject("player").AddComponent<AIPlayerController>();
		player.playerName = "P" + spawn;
		player.initialRadius = radius;
		map.AddPlayer(player, spawn);
		return player;
	}

	int TrailLength(PlayerController player)
	{
		// Scans every cell of the whole map for trail cells belonging to the player.
		return Patch(P(0, 0), GameSettings.mapRadius).Count(p => map.TrailOf(p) == player);
	}

	void Walk(PlayerController player, params PointyHexPoint[] cells)
	{
		foreach (var cell in cells)
			map.OnHeadEnter(player, cell);
	}

	static PointyHexPoint P(int x, int y)
	{
		return new PointyHexPoint(x, y);
	}

	[Fact]
	public void FindPathRoutesAlongTheHomebaseEdgeAndGivesNoneAcrossAGap()
	{
		var homebase = new Homebase();
		homebase.cells.UnionWith(Patch(P(0, 0), 2));

		// On a radius-2 patch the route from (2, 0) to (-2, 0) must stay on edge cells and move
		// one neighbour at a time.
		var route = PointyHexPointSearchNodeController.FindPath(homebase, P(2, 0), P(-2, 0)).ToList();

		Assert.Equal(P(2, 0), route.First());
		Assert.Equal(P(-2, 0), route.Last());
		Assert.All(route, p => Assert.True(homebase.IsEdge(p)));
		for (var i = 1; i < route.Count; i++)
			Assert.Contains(route[i], route[i - 1].GetNeighbors());

		// A second patch around (8, 0) joins the same homebase but doesn't touch the first, so no
		// route exists between them.
		homebase.cells.UnionWith(Patch(P(8, 0), 1));
		Assert.Empty(PointyHexPointSearchNodeController.FindPath(homebase, P(2, 0), P(8, 1)));
	}

	[Fact]
	public void ComingHomeCapturesTheLoopTakingEnemyCellsAndKillingTheEnemyHeadInside()
	{
		var player = Player(P(0, 0), 1);
		var enemy = Player(P(6, 0), 2);
		var switched = 0;
		var occupationKills = 0;
		map.SubscribeOwnershipSwitched(player, n => switched += n);
		map.SubscribeKillsByOccupation(player, n => occupationKills += n);
		Assert.Equal(7, player.blocks);
		Assert.Equal(19, enemy.blocks);

		// Out from (1, 0) along row 0, round the enemy head at (6, 0), back along row -1 to (1, -1).
		Walk(player, P(1, 0), P(2, 0), P(3, 0), P(4, 0), P(5, 0), P(5, 1), P(6, 1), P(7, 0), P(7, -1),
			P(6, -1), P(5, -1), P(4, -1), P(3, -1), P(2, -1));
		// Fourteen cells were walked, but (1, 0) is inside the radius-1 home, so the trail holds
		// 13; (5, 0) becomes trail while the enemy still owns it.
		Assert.Equal(13, TrailLength(player));
		Assert.Equal(player, map.TrailOf(P(5, 0)));
		Assert.Equal(enemy, map.OwnerOf(P(5, 0)));
		// Re-entering home at (1, -1) closes the loop.
		Walk(player, P(1, -1));

		Assert.Equal(0, TrailLength(player));
		Assert.Null(map.TrailOf(P(5, 0)));
		// The player grows from 7 to 21 blocks and the enemy drops from 19 to 10, the 9 switched
		// cells reported to the subscription; percentage is blocks * 100 over the map's cell
		// count.
		Assert.Equal(21, player.blocks);
		Assert.Equal(21 * 100f / map.cellCount, player.percentage);
		Assert.True(player.homebase.Contains(P(6, 0)) && player.homebase.Contains(P(2, -1)));
		Assert.Equal(player, map.OwnerOf(P(6, 0)));
		Assert.Equal(10, enemy.blocks);
		Assert.False(enemy.homebase.Contains(P(6, 0)));
		Assert.Equal(9, switched);
		// The enemy's head at (6, 0) lies inside the loop, which counts one occupation kill and
		// kills the enemy with TrailHit credited to the player.
		Assert.Equal(1, occupationKills);
		Assert.Equal(PlayerStatusType.Dead_TrailHit, enemy.status);
		Assert.Equal(player, enemy.killedByPlayer);
	}

	[Fact]
	public void ABaseTakenToTheLastCellKillsItsOwnerWithBaseGone()
	{
		var player = Player(P(0, 0), 1);
		var enemy = Player(P(4, 0), 1);
		// Moves the enemy's head off its base before the loop is drawn.
		Walk(enemy, P(4, 4));
		var center = map.GetPosition(P(4, 0));
		// Edge cells of a radius-2 patch around the enemy, sorted by angle about its centre, form
		// a ring in walking order; the loop starts at (2, 0), goes all the way round, then returns
		// through (2, 0) to (1, 0) in the player's base.
		var ring = Edge(Patch(P(4, 0), 2)).OrderBy(p => Math.Atan2(map.GetPosition(p).y - center.y, map.GetPosition(p).x - center.x)).ToList();
		var start = ring.IndexOf(P(2, 0));
		var loop = ring.Skip(start).Concat(ring.Take(start)).Concat(new[] { P(2, 0), P(1, 0) }).ToArray();

		Walk(player, P(1, 0));
		Walk(player, loop);

		Assert.Equal(0, enemy.blocks);
		Assert.Equal(0f, enemy.percentage);
		Assert.Equal(PlayerStatusType.Dead_BaseGone, enemy.status);
		Assert.Equal(player, enemy.killedByPlayer);
		// The player's own 7 cells plus the 19 cells of the radius-2 patch around the enemy.
		Assert.Equal(7 + 19, player.blocks);
	}

	[Fact]
	public void HeadsMeetingKillBothTrailsCutKillTheirOwnerAndTheEdgeKillsTheMover()
	{
		var a = Player(P(0, 0), 1);
		var b = Player(P(0, 4), 1);
		var c = Player(P(-5, 0), 1);
		Walk(a, P(0, 2));
		// c steps onto (0, 2), where a's head already is, so both die and c is credited with
		// killing a.
		Walk(c, P(0, 2));
		Assert.Equal(PlayerStatusType.Dead_HeadHit, a.status);
		Assert.Equal(PlayerStatusType.Dead_HeadHit, c.status);
		Assert.Equal(c, a.killedByPlayer);

		Walk(b, P(1, 2), P(2, 1), P(3, 0));
		var cutter = Player(P(5, -4), 1);
		// The cutter's head lands on (2, 1), a cell of b's trail, so b dies and its trail is
		// cleared.
		Walk(cutter, P(2, 1));
		Assert.Equal(PlayerStatusType.Dead_TrailHit, b.status);
		Assert.Equal(cutter, b.killedByPlayer);
		Assert.Equal(0, TrailLength(b));

		// (0, 11) lies beyond the map radius of 10, so the move kills the mover.
		Walk(cutter, P(0, 11));
		Assert.Equal(PlayerStatusType.Dead_EdgeHit, cutter.status);
	}
}
