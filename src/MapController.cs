using System;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;
using UnityEngine;

/// <summary>
/// The hex map of the round and who owns each cell: the players' homebases, their trails and heads,
/// and the rules decided by cells (edge, head-on, trail hit, capture, occupation, base gone, win).
/// The map is a hexagon of GameSettings.mapRadius cells around (0, 0), laid out pointy-top axial
/// like the search nodes' coordinate, with neighbouring centres GameSettings.cellSize apart.
/// </summary>
public class MapController : MonoBehaviour
{
	readonly HashSet<PointyHexPoint> cells = new HashSet<PointyHexPoint>();
	readonly Dictionary<PointyHexPoint, PlayerController> owners = new Dictionary<PointyHexPoint, PlayerController>();
	readonly Dictionary<PointyHexPoint, PlayerController> trailOwners = new Dictionary<PointyHexPoint, PlayerController>();
	readonly Dictionary<PlayerController, List<PointyHexPoint>> trails = new Dictionary<PlayerController, List<PointyHexPoint>>();
	readonly Dictionary<PlayerController, PointyHexPoint> heads = new Dictionary<PlayerController, PointyHexPoint>();
	readonly Dictionary<PlayerController, PointyHexPoint> exits = new Dictionary<PlayerController, PointyHexPoint>();
	readonly Dictionary<PlayerController, PointyHexPoint> spawns = new Dictionary<PlayerController, PointyHexPoint>();
	readonly Dictionary<PlayerController, Action<int>> ownershipSwitched = new Dictionary<PlayerController, Action<int>>();
	readonly Dictionary<PlayerController, Action<int>> killsByOccupation = new Dictionary<PlayerController, Action<int>>();
	readonly List<PlayerController> _players = new List<PlayerController>();

	public int cellCount { get { return cells.Count; } }

	public IEnumerable<PlayerController> players { get { return _players; } }

	/// <summary>
	/// Rebuilds the cells and forgets every player, trail and subscription of the last round.
	/// </summary>
	public void Build()
	{
		cells.Clear();
		owners.Clear();
		trailOwners.Clear();
		trails.Clear();
		heads.Clear();
		exits.Clear();
		spawns.Clear();
		UnsubscribeEnemyEvents();
		_players.Clear();
		var radius = GameSettings.mapRadius;
		for (var y = -radius; y <= radius; y++)
			for (var x = -radius; x <= radius; x++)
				if (Distance(new PointyHexPoint(x, y), new PointyHexPoint(0, 0)) <= radius)
					cells.Add(new PointyHexPoint(x, y));
	}

	public bool Contains(PointyHexPoint point)
	{
		return cells.Contains(point);
	}

	public PlayerController OwnerOf(PointyHexPoint point)
	{
		return owners.ValueAtOrDefault(point);
	}

	public PlayerController TrailOf(PointyHexPoint point)
	{
		return trailOwners.ValueAtOrDefault(point);
	}

	public static int Distance(PointyHexPoint a, PointyHexPoint b)
	{
		int dx = a.X - b.X, dy = a.Y - b.Y;
		return (Math.Abs(dx) + Math.Abs(dy) + Math.Abs(dx + dy)) / 2;
	}

	public Vector3 GetPosition(PointyHexPoint point)
	{
		return (Vector3)point.Center() * GameSettings.cellSize;
	}

	/// <summary>
	/// The cell under a world position: the axial inverse of GetPosition, rounded to the nearest
	/// centre through cube coordinates.
	/// </summary>
	public PointyHexPoint GetPoint(Vector3 position)
	{
		float fy = position.y / GameSettings.cellSize / PointyHexPointExtension.rowHeight;
		float fx = position.x / GameSettings.cellSize - fy * 0.5f;
		float fz = -fx - fy;
		int x = (int)Math.Round(fx), y = (int)Math.Round(fy), z = (int)Math.Round(fz);
		float ex = Math.Abs(x - fx), ey = Math.Abs(y - fy), ez = Math.Abs(z - fz);
		if (ex > ey && ex > ez)
			x = -y - z;
		else if (ey > ez)
			y = -x - z;
		return new PointyHexPoint(x, y);
	}

	static int Radius(PlayerController player)
	{
		return Math.Max(1, player.initialRadius);
	}

	/// <summary>
	/// A random cell whose base fits on the map and lies at least the larger of the two players'
	/// minimumHexDistance from every player's spawn; the farthest one tried when none does.
	/// </summary>
	public PointyHexPoint GetSpawnPoint(PlayerController player)
	{
		var free = GameSettings.mapRadius - Radius(player) - 1;
		var best = new PointyHexPoint(0, 0);
		var bestMargin = int.MinValue;
		for (var i = 0; i < 500; i++)
		{
			var point = new PointyHexPoint(UnityEngine.Random.Range(-free, free + 1), UnityEngine.Random.Range(-free, free + 1));
			if (Distance(point, new PointyHexPoint(0, 0)) > free)
				continue;
			var margin = spawns.Count == 0 ? 0 : spawns.Min(s => Distance(point, s.Value) - Math.Max(player.minimumHexDistance, s.Key.minimumHexDistance));
			if (margin >= 0)
				return point;
			if (margin > bestMargin)
			{
				bestMargin = margin;
				best = point;
			}
		}
		return best;
	}

	/// <summary>
	/// Gives the player its map, its homebase (the free cells within initialRadius of spawn), its head
	/// on spawn and its blocks. Runs before the player's Initiate.
	/// </summary>
	public Homebase AddPlayer(PlayerController player, PointyHexPoint spawn)
	{
		player.mapController = this;
		player.homebase = new Homebase();
		foreach (var point in cells.Where(p => Distance(p, spawn) <= Radius(player) && !owners.ContainsKey(p)))
		{
			owners[point] = player;
			player.homebase.cells.Add(point);
		}
		_players.Add(player);
		spawns[player] = spawn;
		trails[player] = new List<PointyHexPoint>();
		heads[player] = spawn;
		UpdateBlocks(player);
		return player.homebase;
	}

	/// <summary>
	/// Every death: the trail goes and the head leaves the map. The base stays for a continue.
	/// </summary>
	public void OnPlayerDied(PlayerController player)
	{
		ClearTrail(player);
		heads.Remove(player);
	}

	/// <summary>
	/// A terminated player leaves the round and its cells become free.
	/// </summary>
	public void RemovePlayer(PlayerController player)
	{
		OnPlayerDied(player);
		foreach (var point in player.homebase)
			owners.Remove(point);
		player.homebase.cells.Clear();
		_players.Remove(player);
		spawns.Remove(player);
		ownershipSwitched.Remove(player);
		killsByOccupation.Remove(player);
	}

	void ClearTrail(PlayerController player)
	{
		var trail = trails.ValueAtOrDefault(player);
		if (trail == null)
			return;
		foreach (var point in trail)
			if (trailOwners.ValueAtOrDefault(point) == player)
				trailOwners.Remove(point);
		trail.Clear();
	}

	/// <summary>
	/// The head of the player has entered a new cell: edge, head-on and trail hits are decided,
	/// then a trail is laid outside the base, or the trail is captured on coming home.
	/// </summary>
	public void OnHeadEnter(PlayerController player, PointyHexPoint cell)
	{
		if (!_players.Contains(player))
			return;
		if (!Contains(cell))
		{
			player.Kill(PlayerStatusType.Dead_EdgeHit, null);
			return;
		}
		var other = heads.FirstOrDefault(h => h.Key != player && h.Value == cell).Key;
		if (other != null)
		{
			player.Kill(PlayerStatusType.Dead_HeadHit, other);
			other.Kill(PlayerStatusType.Dead_HeadHit, player);
			return;
		}
		var trailOwner = TrailOf(cell);
		if (trailOwner != null && trailOwner != player)
			trailOwner.Kill(PlayerStatusType.Dead_TrailHit, player);

		PointyHexPoint last;
		bool wasInside = heads.TryGetValue(player, out last) && player.homebase.Contains(last);
		heads[player] = cell;
		var trail = trails[player];
		if (player.homebase.Contains(cell))
		{
			if (trail.Count > 0)
				Capture(player, cell);
			return;
		}
		if (trail.Count == 0 && wasInside)
			exits[player] = last;
		if (TrailOf(cell) == null)
			trailOwners[cell] = player;
		trail.Add(cell);
	}

	/// <summary>
	/// The trail closed into a ring with the route along the homebase edge between its two ends;
	/// the ring and what it encloses join the homebase.
	/// </summary>
	void Capture(PlayerController player, PointyHexPoint entry)
	{
		var homebase = player.homebase;
		var trail = trails[player];
		PointyHexPoint exit;
		if (!exits.TryGetValue(player, out exit) || !homebase.IsEdge(exit))
			exit = trail[0].GetNeighbors().Where(homebase.Contains).DefaultIfEmpty(entry).First();
		var ring = new HashSet<PointyHexPoint>(trail) { exit, entry };
		ring.UnionWith(PointyHexPointSearchNodeController.FindPath(homebase, exit, entry));
		var captured = ring.InsidePoints().Where(p => Contains(p) && OwnerOf(p) != player).ToList();
		ClearTrail(player);

		var losers = new HashSet<PlayerController>();
		int enemyCells = 0;
		foreach (var point in captured)
		{
			var loser = OwnerOf(point);
			if (loser != null)
			{
				loser.homebase.cells.Remove(point);
				losers.Add(loser);
				enemyCells++;
			}
			owners[point] = player;
			homebase.cells.Add(point);
		}
		CustomDebug.Log(string.Format("{0} captured {1} blocks ({2} from other players)", player.playerName, captured.Count, enemyCells));
		UpdateBlocks(player);
		foreach (var loser in losers)
			UpdateBlocks(loser);
		homebase.onIncrease(homebase);
		if (enemyCells > 0 && ownershipSwitched.ContainsKey(player))
			ownershipSwitched[player](enemyCells);

		var capturedSet = new HashSet<PointyHexPoint>(captured);
		var occupied = heads.Where(h => h.Key != player && capturedSet.Contains(h.Value)).Select(h => h.Key).ToList();
		var baseGone = losers.Where(l => l.blocks == 0).ToList();
		foreach (var victim in occupied)
			victim.Kill(PlayerStatusType.Dead_TrailHit, player);
		if (occupied.Count > 0 && killsByOccupation.ContainsKey(player))
			killsByOccupation[player](occupied.Count);
		foreach (var loser in baseGone)
			loser.Kill(PlayerStatusType.Dead_BaseGone, player);

		player.BlocksCaptured(captured.Count);
		if (player.blocks == cellCount)
			player.Won();
	}

	/// <summary>
	/// The map tells the player its blocks and its percentage (0..100) of the map.
	/// </summary>
	void UpdateBlocks(PlayerController player)
	{
		player.blocks = player.homebase.cells.Count;
		player.percentage = cellCount == 0 ? 0f : player.blocks * 100f / cellCount;
	}

	/// <summary>
	/// One handler per player: subscribing again replaces it.
	/// </summary>
	public void SubscribeOwnershipSwitched(PlayerController player, Action<int> onEnemyBlocksCaptured)
	{
		ownershipSwitched[player] = onEnemyBlocksCaptured;
	}

	public void SubscribeKillsByOccupation(PlayerController player, Action<int> onKillsByOccupation)
	{
		killsByOccupation[player] = onKillsByOccupation;
	}

	public void UnsubscribeEnemyEvents()
	{
		ownershipSwitched.Clear();
		killsByOccupation.Clear();
	}
}
