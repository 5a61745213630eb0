/*
 * Builds a fixed, in-memory catalogue of 130 mission sets of three missions each, and exposes the
 * first unclaimed set in sortOrder order as the current set. The current set is cached in
 * _missionSet. UpdateMissionSet, Subscribe and Refresh clear the cache and rescan, while Expedite,
 * Claim and Unsubscribe act on whatever is already cached. When the current set reports isReady,
 * Subscribe attaches a player and the factory's own completion handlers to it. Those handlers log
 * each event and forward it to the public onMissionComplete and onMissionSetComplete delegates.
 * Mission type enum values are mapped to localization keys for display, and to MissionType classes
 * by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

using Newtonsoft.Json;

using I2.Loc;

/// <summary>
/// Declared static so it can hold extension methods for MissionType.Types and MissionSetId. Every
/// field is static, so all callers share one catalogue, one cached current set and one pair of
/// public completion delegates.
/// </summary>
public static class MissionFactory {

    /// <summary>
    /// Master list, filled once by the static constructor. Its own order is not used for lookups:
    /// missionSets reorders it by sortOrder, and missionSetData keys it by setId.
    /// </summary>
    static MissionSet[] missionSetArray;

    /// <summary>
    /// Maps each mission type to an I2 Localization term key, which DisplayFormat reads. Every key
    /// here is "missions/" followed by the enum member's name, but the lookup goes through this
    /// table rather than building the string. A new enum member therefore needs its own entry to
    /// get localized text.
    /// </summary>
    static Dictionary<MissionType.Types, string> missionTypeData = new Dictionary<MissionType.Types, string> {
        { MissionType.Types.MapPercent, "missions/MapPercent" },
        { MissionType.Types.Blocks, "missions/Blocks" },
        { MissionType.Types.BlocksCaptured, "missions/BlocksCaptured" },
        { MissionType.Types.EnemyBlocksCaptured, "missions/EnemyBlocksCaptured" },
        { MissionType.Types.Kills, "missions/Kills" },
        { MissionType.Types.KillsOutside, "missions/KillsOutside" },
        { MissionType.Types.KillsInside, "missions/KillsInside" },
        { MissionType.Types.KillsOutsideTotal, "missions/KillsOutsideTotal" },
        { MissionType.Types.KillsInsideTotal, "missions/KillsInsideTotal" },
        { MissionType.Types.KillsWithinTime, "missions/KillsWithinTime" },
        { MissionType.Types.KillsByOccupation, "missions/KillsByOccupation" },
        { MissionType.Types.Score, "missions/Score" },
        { MissionType.Types.TimeSurvivedOutside, "missions/TimeSurvivedOutside" },
        { MissionType.Types.PowerupsAcquired, "missions/PowerupsAcquired" },
        { MissionType.Types.LeaderboardPlacement, "missions/LeaderboardPlacement" },
        { MissionType.Types.Win, "missions/Win" },
        { MissionType.Types.TotalScore, "missions/TotalScore" },
        { MissionType.Types.TotalBlocks, "missions/TotalBlocks" },
        { MissionType.Types.TotalKills, "missions/TotalKills" },
        { MissionType.Types.TotalPlayTime, "missions/TotalPlayTime" },
        { MissionType.Types.TotalGamesCompleted, "missions/TotalGamesCompleted" }
    };

    /// <summary>
    /// Runs once, before the first use of any member of the class. Static field initializers such
    /// as missionTypeData have already run by the time this body executes.
    /// </summary>
    static MissionFactory() {
        // Each entry passes a number, a set id, two more numbers and three missions with ids Id1,
        // Id2 and Id3, each with a type and an integer. The leading number climbs by 100 per row,
        // from 100 for Set0001 to 13000 for Set0130. The fourth argument is always 200 times the
        // third, e.g. 5 and 1000 for Set0001, and 110 and 22000 for the last 15 rows. Set ids must
        // stay unique, because missionSetData passes them to ToDictionary, which throws
        // ArgumentException on a duplicate key.
        missionSetArray = new MissionSet[] {
            new MissionSet(100, MissionSetId.Set0001, 5, 1000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 50), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 5), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 1) }),
            new MissionSet(200, MissionSetId.Set0002, 6, 1200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 50), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 1) }),
            new MissionSet(300, MissionSetId.Set0003, 7, 1400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 20), new MissionModel(MissionId.Id2, MissionType.Types.LeaderboardPlacement, 5), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 1) }),
            new MissionSet(400, MissionSetId.Set0004, 8, 1600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 2) }),
            new MissionSet(500, MissionSetId.Set0005, 9, 1800, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 5), new MissionModel(MissionId.Id2, MissionType.Types.KillsByOccupation, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 2) }),
            new MissionSet(600, MissionSetId.Set0006, 10, 2000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 250), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 6), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 3) }),
            new MissionSet(700, MissionSetId.Set0007, 10, 2000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 100), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 3) }),
            new MissionSet(800, MissionSetId.Set0008, 10, 2000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 50), new MissionModel(MissionId.Id2, MissionType.Types.LeaderboardPlacement, 4), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 3) }),
            new MissionSet(900, MissionSetId.Set0009, 10, 2000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 1000), new MissionModel(MissionId.Id2, MissionType.Types.LeaderboardPlacement, 3), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 4) }),
            new MissionSet(1000, MissionSetId.Set0010, 10, 2000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 10), new MissionModel(MissionId.Id2, MissionType.Types.KillsByOccupation, 2), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 4) }),
            new MissionSet(1100, MissionSetId.Set0011, 11, 2200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 500), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 7), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 4) }),
            new MissionSet(1200, MissionSetId.Set0012, 11, 2200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 200), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 4), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 5) }),
            new MissionSet(1300, MissionSetId.Set0013, 11, 2200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 100), new MissionModel(MissionId.Id2, MissionType.Types.LeaderboardPlacement, 2), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 4) }),
            new MissionSet(1400, MissionSetId.Set0014, 11, 2200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 1500), new MissionModel(MissionId.Id2, MissionType.Types.LeaderboardPlacement, 1), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 5) }),
            new MissionSet(1500, MissionSetId.Set0015, 11, 2200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 15), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 6) }),
            new MissionSet(1600, MissionSetId.Set0016, 12, 2400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 750), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 8), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 6) }),
            new MissionSet(1700, MissionSetId.Set0017, 12, 2400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 300), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 5), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 7) }),
            new MissionSet(1800, MissionSetId.Set0018, 12, 2400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 150), new MissionModel(MissionId.Id2, MissionType.Types.LeaderboardPlacement, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 7) }),
            new MissionSet(1900, MissionSetId.Set0019, 12, 2400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 2000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 8) }),
            new MissionSet(2000, MissionSetId.Set0020, 12, 2400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 20), new MissionModel(MissionId.Id2, MissionType.Types.KillsByOccupation, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 8) }),
            new MissionSet(2100, MissionSetId.Set0021, 13, 2600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 1000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 9), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 6) }),
            new MissionSet(2200, MissionSetId.Set0022, 13, 2600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 400), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 6), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 7) }),
            new MissionSet(2300, MissionSetId.Set0023, 13, 2600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 200), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 7) }),
            new MissionSet(2400, MissionSetId.Set0024, 13, 2600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 2500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 8) }),
            new MissionSet(2500, MissionSetId.Set0025, 13, 2600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 25), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 8) }),
            new MissionSet(2600, MissionSetId.Set0026, 14, 2800, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 1250), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 10), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 8) }),
            new MissionSet(2700, MissionSetId.Set0027, 14, 2800, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 500), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 7), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 9) }),
            new MissionSet(2800, MissionSetId.Set0028, 14, 2800, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 250), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 9) }),
            new MissionSet(2900, MissionSetId.Set0029, 14, 2800, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 3000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 9) }),
            new MissionSet(3000, MissionSetId.Set0030, 14, 2800, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 30), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 10) }),
            new MissionSet(3100, MissionSetId.Set0031, 15, 3000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 1500), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 11), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 10) }),
            new MissionSet(3200, MissionSetId.Set0032, 15, 3000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 600), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 8), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 11) }),
            new MissionSet(3300, MissionSetId.Set0033, 15, 3000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 300), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 11) }),
            new MissionSet(3400, MissionSetId.Set0034, 15, 3000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 3500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 12) }),
            new MissionSet(3500, MissionSetId.Set0035, 15, 3000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 35), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 12) }),
            new MissionSet(3600, MissionSetId.Set0036, 16, 3200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 1750), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 12), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 12) }),
            new MissionSet(3700, MissionSetId.Set0037, 16, 3200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 700), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 9), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 13) }),
            new MissionSet(3800, MissionSetId.Set0038, 16, 3200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 350), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 13) }),
            new MissionSet(3900, MissionSetId.Set0039, 16, 3200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 4000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 14) }),
            new MissionSet(4000, MissionSetId.Set0040, 16, 3200, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 40), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 14) }),
            new MissionSet(4100, MissionSetId.Set0041, 17, 3400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 2000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 13), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 14) }),
            new MissionSet(4200, MissionSetId.Set0042, 17, 3400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 800), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 10), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 15) }),
            new MissionSet(4300, MissionSetId.Set0043, 17, 3400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 400), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 15) }),
            new MissionSet(4400, MissionSetId.Set0044, 17, 3400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 4500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 16) }),
            new MissionSet(4500, MissionSetId.Set0045, 17, 3400, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 45), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 16) }),
            new MissionSet(4600, MissionSetId.Set0046, 18, 3600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 2250), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 14), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 16) }),
            new MissionSet(4700, MissionSetId.Set0047, 18, 3600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 900), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 11), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 17) }),
            new MissionSet(4800, MissionSetId.Set0048, 18, 3600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 450), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 17) }),
            new MissionSet(4900, MissionSetId.Set0049, 18, 3600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 5000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 18) }),
            new MissionSet(5000, MissionSetId.Set0050, 18, 3600, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 50), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 18) }),
            new MissionSet(5100, MissionSetId.Set0051, 20, 4000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 2500), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 15), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 19) }),
            new MissionSet(5200, MissionSetId.Set0052, 20, 4000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1000), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 12), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 19) }),
            new MissionSet(5300, MissionSetId.Set0053, 20, 4000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 500), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 19) }),
            new MissionSet(5400, MissionSetId.Set0054, 20, 4000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 5500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(5500, MissionSetId.Set0055, 20, 4000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 55), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 20) }),
            new MissionSet(5600, MissionSetId.Set0056, 25, 5000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 2750), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 16), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 20) }),
            new MissionSet(5700, MissionSetId.Set0057, 25, 5000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1100), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 13), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 21) }),
            new MissionSet(5800, MissionSetId.Set0058, 25, 5000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 550), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 21) }),
            new MissionSet(5900, MissionSetId.Set0059, 25, 5000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 6000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(6000, MissionSetId.Set0060, 25, 5000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 60), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 22) }),
            new MissionSet(6100, MissionSetId.Set0061, 30, 6000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 3000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 17), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 22) }),
            new MissionSet(6200, MissionSetId.Set0062, 30, 6000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1200), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 14), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 23) }),
            new MissionSet(6300, MissionSetId.Set0063, 30, 6000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 600), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 23) }),
            new MissionSet(6400, MissionSetId.Set0064, 30, 6000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 6500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(6500, MissionSetId.Set0065, 30, 6000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 65), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 24) }),
            new MissionSet(6600, MissionSetId.Set0066, 35, 7000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 3250), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 18), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 24) }),
            new MissionSet(6700, MissionSetId.Set0067, 35, 7000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1300), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 15), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 25) }),
            new MissionSet(6800, MissionSetId.Set0068, 35, 7000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 650), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 25) }),
            new MissionSet(6900, MissionSetId.Set0069, 35, 7000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 7000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(7000, MissionSetId.Set0070, 35, 7000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 70), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 26) }),
            new MissionSet(7100, MissionSetId.Set0071, 40, 8000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 3500), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 19), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 26) }),
            new MissionSet(7200, MissionSetId.Set0072, 40, 8000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1400), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 16), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 27) }),
            new MissionSet(7300, MissionSetId.Set0073, 40, 8000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 700), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 27) }),
            new MissionSet(7400, MissionSetId.Set0074, 40, 8000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 7500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(7500, MissionSetId.Set0075, 40, 8000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 75), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 28) }),
            new MissionSet(7600, MissionSetId.Set0076, 45, 9000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 3750), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 20), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 28) }),
            new MissionSet(7700, MissionSetId.Set0077, 45, 9000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1500), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 17), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 29) }),
            new MissionSet(7800, MissionSetId.Set0078, 45, 9000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 750), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 29) }),
            new MissionSet(7900, MissionSetId.Set0079, 45, 9000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 8000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(8000, MissionSetId.Set0080, 45, 9000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 80), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(8100, MissionSetId.Set0081, 50, 10000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 4000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 21), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(8200, MissionSetId.Set0082, 50, 10000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1600), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 18), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 2) }),
            new MissionSet(8300, MissionSetId.Set0083, 50, 10000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 800), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 2) }),
            new MissionSet(8400, MissionSetId.Set0084, 50, 10000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Score, 8500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(8500, MissionSetId.Set0085, 50, 10000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.MapPercent, 85), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(8600, MissionSetId.Set0086, 55, 11000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 4250), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 22), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(8700, MissionSetId.Set0087, 55, 11000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1700), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 19), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 2) }),
            new MissionSet(8800, MissionSetId.Set0088, 55, 11000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 850), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 2) }),
            new MissionSet(8900, MissionSetId.Set0089, 55, 11000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 4500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 2), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(9000, MissionSetId.Set0090, 55, 11000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1800), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(9100, MissionSetId.Set0091, 60, 12000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 5000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 23), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(9200, MissionSetId.Set0092, 60, 12000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 1900), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 20), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 2) }),
            new MissionSet(9300, MissionSetId.Set0093, 60, 12000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 900), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 3) }),
            new MissionSet(9400, MissionSetId.Set0094, 60, 12000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 5500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(9500, MissionSetId.Set0095, 60, 12000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(9600, MissionSetId.Set0096, 70, 14000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 6000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 24), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(9700, MissionSetId.Set0097, 70, 14000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 21), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 2) }),
            new MissionSet(9800, MissionSetId.Set0098, 70, 14000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 950), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 4) }),
            new MissionSet(9900, MissionSetId.Set0099, 70, 14000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 6500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(10000, MissionSetId.Set0100, 70, 14000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(10100, MissionSetId.Set0101, 80, 16000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 25), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(10200, MissionSetId.Set0102, 80, 16000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 22), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 2) }),
            new MissionSet(10300, MissionSetId.Set0103, 80, 16000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 1000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 5) }),
            new MissionSet(10400, MissionSetId.Set0104, 80, 16000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7500), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(10500, MissionSetId.Set0105, 80, 16000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(10600, MissionSetId.Set0106, 90, 18000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 26), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(10700, MissionSetId.Set0107, 90, 18000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 23), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 2) }),
            new MissionSet(10800, MissionSetId.Set0108, 90, 18000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 1000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 6) }),
            new MissionSet(10900, MissionSetId.Set0109, 90, 18000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(11000, MissionSetId.Set0110, 90, 18000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(11100, MissionSetId.Set0111, 100, 20000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 27), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(11200, MissionSetId.Set0112, 100, 20000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 24), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 2) }),
            new MissionSet(11300, MissionSetId.Set0113, 100, 20000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 1000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 7) }),
            new MissionSet(11400, MissionSetId.Set0114, 100, 20000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(11500, MissionSetId.Set0115, 100, 20000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(11600, MissionSetId.Set0116, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 28), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(11700, MissionSetId.Set0117, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 25), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 3) }),
            new MissionSet(11800, MissionSetId.Set0118, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 1000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 10) }),
            new MissionSet(11900, MissionSetId.Set0119, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(12000, MissionSetId.Set0120, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(12100, MissionSetId.Set0121, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 29), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(12200, MissionSetId.Set0122, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 25), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 3) }),
            new MissionSet(12300, MissionSetId.Set0123, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 1000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 10) }),
            new MissionSet(12400, MissionSetId.Set0124, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(12500, MissionSetId.Set0125, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) }),
            new MissionSet(12600, MissionSetId.Set0126, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.TimeSurvivedOutside, 30), new MissionModel(MissionId.Id3, MissionType.Types.Kills, 20) }),
            new MissionSet(12700, MissionSetId.Set0127, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.PowerupsAcquired, 25), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutside, 3) }),
            new MissionSet(12800, MissionSetId.Set0128, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.EnemyBlocksCaptured, 1000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInside, 10) }),
            new MissionSet(12900, MissionSetId.Set0129, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.Blocks, 7000), new MissionModel(MissionId.Id2, MissionType.Types.KillsWithinTime, 3), new MissionModel(MissionId.Id3, MissionType.Types.KillsOutsideTotal, 30) }),
            new MissionSet(13000, MissionSetId.Set0130, 110, 22000, new MissionModel[] { new MissionModel(MissionId.Id1, MissionType.Types.BlocksCaptured, 2000), new MissionModel(MissionId.Id2, MissionType.Types.Win, 1), new MissionModel(MissionId.Id3, MissionType.Types.KillsInsideTotal, 30) })
        };
    }

    /// <summary>
    /// Extension method that returns the localized display text for a mission type. It looks the
    /// enum value up in missionTypeData and passes the resulting term key to
    /// LocalizationManager.GetTranslation, so the text follows I2's current language. For example,
    /// Kills resolves to the key "missions/Kills". A type absent from the table gets whatever
    /// ValueAtOrDefault yields as its key.
    /// </summary>
    public static string DisplayFormat(this MissionType.Types type) {
        return LocalizationManager.GetTranslation(missionTypeData.ValueAtOrDefault(type));
    }

    #region test
    /// <summary>
    /// Lazy id-to-set index built from missionSetArray on the first read of missionSetData.
    /// MissionSet is a reference type and the values are the array elements themselves, so a state
    /// change on a set is visible through both the array and this dictionary.
    /// </summary>
    static Dictionary<MissionSetId, MissionSet> _missionSetData = null;
    /// <summary>
    /// Cache behind the missionSet property. Null means either not computed yet or every set is
    /// claimed; in both cases the next read scans again.
    /// </summary>
    static MissionSet _missionSet = null;
    static Dictionary<MissionSetId, MissionSet> missionSetData {
        get {
            // Rebuilt whenever the field is null or IsNullOrEmpty reports it empty. The array is
            // not changed after the static constructor, so with 130 entries this happens only on
            // the first read.
            if (_missionSetData.IsNullOrEmpty()) {
                // Keyed by setId, so GetMissionSet is a hash lookup instead of a scan over 130
                // entries.
                _missionSetData = missionSetArray.ToDictionary(k => k.setId, v => v);
            }
            return _missionSetData;
        }
    }
    /// <summary>
    /// Yields every set in ascending sortOrder. The iterator is lazy, so each enumeration sorts the
    /// array again. OrderBy is stable, so sets with equal sortOrder keep their array order. Every
    /// current, previous, next, index, reset and debug operation in the class follows this order,
    /// not the array order.
    /// </summary>
    static IEnumerable<MissionSet> missionSets {
        get { foreach (var ms in missionSetArray.OrderBy(ms => ms.sortOrder)) { yield return ms; } }
    }
    /// <summary>
    /// Extension on MissionSetId that returns the catalogued set. The dictionary indexer throws
    /// KeyNotFoundException for an id not present in missionSetArray, so a caller with an unchecked
    /// id needs its own guard.
    /// </summary>
    public static MissionSet GetMissionSet(this MissionSetId missionSetId) {
        return missionSetData[missionSetId];
    }
    /// <summary>
    /// Returns the zero-based position of the given set in sortOrder order, or -1 if it is not in
    /// the catalogue or is null. Array.IndexOf compares with Equals, which for a class that does
    /// not override it means the same instance. A set obtained from this class is found; a
    /// separately built object with equal values may not be. Each call re-sorts the catalogue and
    /// copies all 130 references into a new array.
    /// </summary>
    public static int IndexOfMissionSet(MissionSet missionSet) {
        return Array.IndexOf(missionSets.ToArray(), missionSet);
    }
    /// <summary>
    /// Creates a MissionType object for an enum value by reflection. The class name is
    /// "MissionType" followed by the enum member's name, e.g. Kills resolves to a type named
    /// MissionTypeKills. Type.GetType with a bare name searches only the calling assembly and the
    /// core library, so the class must live there with no namespace. Every call returns a new
    /// instance rather than a shared one.
    /// </summary>
    public static MissionType GetMissionType(this MissionType.Types type) {
        Type missionType = Type.GetType("MissionType" + type);
        // A missing class is logged and reported as null instead of throwing, so callers must
        // check the result before use.
        if (missionType == null) {
            CustomDebug.LogError("Error creating MissionType: " + type);
            return null;
        }
        // Activator.CreateInstance needs a parameterless constructor on the found type. The cast
        // throws InvalidCastException if that type does not derive from MissionType.
        return (MissionType)Activator.CreateInstance(missionType);
    }
    #endregion

    #region exterior methods
    /// <summary>
    /// The current set is the lowest set in sortOrder whose claimed flag is false. Claimed sets are
    /// skipped wherever they sit, and when all 130 are claimed the result is null.
    /// </summary>
    static MissionSet GetCurrentMissionSet() {
        return missionSets.Where(m => !m.claimed).FirstOrDefault();
    }
    /// <summary>
    /// Returns the last set with a strictly smaller sortOrder, or null for the first set. Sets that
    /// share the argument's sortOrder count as neither previous nor next. The argument must not be
    /// null, since its sortOrder is read inside the filter while LastOrDefault enumerates.
    /// </summary>
    public static MissionSet PrevMissionSet(MissionSet missionSet) {
        return missionSets.Where(m => m.sortOrder < missionSet.sortOrder).LastOrDefault();
    }
    /// <summary>
    /// Mirror of PrevMissionSet: returns the first set with a strictly larger sortOrder, or null
    /// for the last set. Neither method looks at claimed, so both walk the whole catalogue,
    /// including claimed sets.
    /// </summary>
    public static MissionSet NextMissionSet(MissionSet missionSet) {
        return missionSets.Where(m => m.sortOrder > missionSet.sortOrder).FirstOrDefault();
    }
    /// <summary>
    /// True when a current set exists. Reading it fills the cache as a side effect. It becomes
    /// false only after every set is claimed and the cache has been rescanned.
    /// </summary>
    public static bool hasMissionSet {
        get {
            return missionSet != null;
        }
    }
    /// <summary>
    /// Cached current set, computed on the first read and kept until UpdateMissionSet clears it.
    /// Claiming the cached set does not by itself move this property to the next set. A null result
    /// is never really cached: while all sets are claimed, every read rescans the catalogue.
    /// </summary>
    public static MissionSet missionSet {
        get {
            if (_missionSet == null) {
                _missionSet = GetCurrentMissionSet();
            }
            return _missionSet;
        }
    }
    /// <summary>
    /// Forces a rescan, e.g. after a Claim has marked the cached set as claimed, and returns the
    /// new current set, which may be null.
    /// </summary>
    public static MissionSet UpdateMissionSet() {
        // Clearing the field first makes the getter below rescan instead of returning the old set.
        _missionSet = null;
        return missionSet;
    }
    #endregion

    /// <summary>
    /// Attached to the current set by Subscribe. Each completed mission is serialized to JSON for
    /// the log and then forwarded to the public onMissionComplete delegate. The serialization
    /// happens even when no outside listener is attached.
    /// </summary>
    static void OnMissionComplete(Mission mission) {
        CustomDebug.Log("mission complete: " + JsonConvert.SerializeObject(mission));
        // Invoked directly, so an exception thrown by a listener propagates back into the mission
        // set that raised the event.
        onMissionComplete(mission);
    }
    /// <summary>
    /// Handles the whole set finishing. It acts on the set passed in, which need not be the cached
    /// missionSet if the cache was rescanned after subscribing.
    /// </summary>
    static void OnMissionSetComplete(MissionSet aMissionSet) {
        CustomDebug.Log("mission set complete: " + JsonConvert.SerializeObject(aMissionSet));
        // Both handlers come off before the public delegate runs. A listener that reacts by
        // calling Subscribe therefore keeps the handlers it adds, because these removals have
        // already happened.
        aMissionSet.onMissionComplete -= OnMissionComplete;
        aMissionSet.onComplete -= OnMissionSetComplete;
        onMissionSetComplete(aMissionSet);
    }

    #region main
    /// <summary>
    /// Attaches a player to the current set. It always rescans first, so a set claimed since the
    /// last read is skipped. Nothing is attached when no unclaimed set exists or when the set
    /// reports not ready. Each successful call adds another copy of the two factory handlers, so
    /// every Subscribe should be paired with an Unsubscribe, or completion events are forwarded
    /// more than once.
    /// </summary>
    public static void Subscribe(MainPlayerController player) {
        UpdateMissionSet();
        if (missionSet == null) {
            return;
        }
        // When isReady is false, neither the player nor the handlers are attached, and no events
        // reach the factory until a later Subscribe finds the set ready.
        if (missionSet.isReady) {
            // The player is attached first and the handlers after, so any completion the set
            // raises during the player attach is not forwarded.
            missionSet.Subscribe(player);
            missionSet.onMissionComplete += OnMissionComplete;
            missionSet.onComplete += OnMissionSetComplete;
        }
    }
    /// <summary>
    /// Detaches from the cached set without rescanning. It targets the set Subscribe attached to,
    /// as long as nothing cleared the cache in between. Removing a delegate that was never added
    /// does nothing in C#, so the two removals have no effect for a set that was not ready;
    /// missionSet.Unsubscribe(player) still runs for it.
    /// </summary>
    public static void Unsubscribe(MainPlayerController player) {
        // Null here means every set is claimed, so there is nothing to detach.
        if (missionSet == null) {
            return;
        }
        // Handlers are removed before the player is detached, so nothing the set raises while
        // detaching the player is forwarded.
        missionSet.onMissionComplete -= OnMissionComplete;
        missionSet.onComplete -= OnMissionSetComplete;
        missionSet.Unsubscribe(player);
    }
    #endregion

    #region debug
    /// <summary>
    /// Debug dump: Json.NET writes the sortOrder-ordered sequence as one JSON array holding all 130
    /// sets, enumerating and sorting the catalogue once.
    /// </summary>
    public static void TestMissionSets() {
        CustomDebug.Log(JsonConvert.SerializeObject(missionSets));
    }
    #endregion

    /// <summary>
    /// Public completion events for other game code. Starting them as empty lambdas lets the
    /// handlers above invoke them without a null check. Listeners should add with += rather than
    /// assign: assignment replaces every other listener, and assigning null makes the next
    /// completion throw.
    /// </summary>
    public static Action<Mission> onMissionComplete = m => { };
    public static Action<MissionSet> onMissionSetComplete = m => { };
    #region API
    /// <summary>
    /// Both API calls act on the cached set and throw NullReferenceException when it is null, so
    /// callers should check hasMissionSet first. The bool result is whatever the set's Expedite
    /// returns.
    /// </summary>
    public static bool Expedite() {
        return missionSet.Expedite();
    }
    /// <summary>
    /// Returns the set's Claim result. The cache is not cleared here, so missionSet keeps returning
    /// the just-claimed set until UpdateMissionSet, Subscribe or Refresh rescans.
    /// </summary>
    public static int Claim() {
        return missionSet.Claim();
    }
    #endregion

    /// <summary>
    /// Calls Reset on every set in sortOrder order. The cached current set is left untouched. If a
    /// set's Reset changes its claimed flag, missionSet may still name a set other than the lowest
    /// unclaimed one until something rescans.
    /// </summary>
    public static void Reset() {
        foreach (MissionSet missionSet in missionSets) {
            missionSet.Reset();
        }
    }
    /// <summary>
    /// Rescans for the current set, refreshes it, and then records on the GameManager model that a
    /// refresh happened. When every set is claimed, missionSet.Refresh() throws
    /// NullReferenceException and the flag line is never reached.
    /// </summary>
    public static void Refresh() {
        CustomDebug.Log("Refreshing mission sets... ");
        UpdateMissionSet();
        missionSet.Refresh();
        Singleton<GameManager>.Instance.model.missionSetRefreshed = true;
    }
    /// <summary>
    /// Guarded entry to Refresh. It returns at once while GameManager's missionSetRefreshed reads
    /// true, and otherwise performs a full Refresh, with the same exception when no unclaimed set
    /// exists.
    /// </summary>
    public static void CheckRefresh() {
        if (Singleton<GameManager>.Instance.missionSetRefreshed) {
            return;
        }
        Refresh();
    }

}
