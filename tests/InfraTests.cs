/*
 * Tests BlingFactory's time costs, rarity roll and bling generation without a scene. Each test
 * resets the engine loop and points PlayerPrefs at a new temporary directory, so saved inventory
 * is not shared between tests.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class InfraTests
{
	public InfraTests()
	{
		EngineLoop.Reset();
		Environment.SetEnvironmentVariable("PLAYERPREFS_DIR", Path.Combine(Path.GetTempPath(), "infra-tests-" + Guid.NewGuid()));
	}

	[Theory]
	[InlineData(120, 13)]
	[InlineData(125, 13)]
	[InlineData(-5, 0)]
	public void CostForTimeTakesTheTableEntryAtOrBelowTheMinutes(int minutes, int gems)
	{
		Assert.Equal(gems, BlingFactory.CostForTime(minutes));
	}

	[Fact]
	public void RandomRarityRollsEveryRarityCommonMostOften()
	{
		// 40000 rolls keep the ordering checks stable from run to run.
		var counts = Enumerable.Range(0, 40000).Select(i => BlingFactory.RandomRarity()).GroupBy(r => r).ToDictionary(g => g.Key, g => g.Count());

		Assert.True(counts.ContainsKey(BlingType.Rarity.Epic));
		// Epic's weight is 0.5% (200 of 40000), not a whole slot of a hundred (400)
		Assert.True(counts[BlingType.Rarity.Epic] < 300);
		Assert.True(counts[BlingType.Rarity.Common] > counts[BlingType.Rarity.Rare]);
		Assert.True(counts[BlingType.Rarity.Rare] > counts[BlingType.Rarity.Epic]);
	}

	[Fact]
	public void RandomBlingKeepsLocationAndGivesColourOnlyToNonEpicBlings()
	{
		foreach (BlingType.Location location in Enum.GetValues(typeof(BlingType.Location)))
			Assert.All(Enumerable.Range(0, 50).Select(i => BlingFactory.RandomBling(location)), b => Assert.Equal(location, b.type.location));

		Assert.All(Enumerable.Range(0, 50).Select(i => BlingFactory.RandomBling(BlingType.Rarity.Epic)), b => Assert.Equal(Bling.ColorType.None, b.colorType));
		Assert.All(Enumerable.Range(0, 200).Select(i => BlingFactory.RandomBling(BlingType.Rarity.Common)), b => Assert.NotEqual(Bling.ColorType.None, b.colorType));
	}

	[Fact]
	public void RandomBlingsGivesUnownedBlingsFirstThenDistinctOwnedOnes()
	{
		var epics = BlingFactory.AllBling(BlingType.Rarity.Epic).ToList();
		// Every epic but the first two is acquired, so at most two remain unowned; RandomBlings
		// must return those first and then fill the five with distinct owned ones.
		InventoryController.Acquire(epics.Skip(2));
		var unowned = epics.Where(b => !InventoryController.Contains(b)).ToList();

		var rolled = BlingFactory.RandomBlings(BlingType.Rarity.Epic, 5).ToList();

		Assert.Equal(5, rolled.Distinct().Count());
		Assert.Equal(unowned.OrderBy(b => b.ToString()), rolled.Take(unowned.Count).OrderBy(b => b.ToString()));
	}
}
