/*
 * Static tables and random draws for blings: a per-rarity catalog of bling types, per-rarity gem
 * values and draw weights, reward recipes, box settings and a minutes-to-cost table. A plain
 * random bling first rolls a rarity from a roulette list built from blingDataConst. It then picks
 * a type inside that rarity's RarityBlingTypes, and the type creates the Bling with its color.
 * RandomBlings joins the catalog with InventoryController's owned blings so that unowned blings
 * come out first. The non-generic RarityBlingTypes base lets one dictionary hold lists of
 * different BlingType subclasses, and static fields initialise top to bottom, so the roulette list
 * must stay below blingDataConst.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The catalog in blingCatalog lists each type once under its rarity, so a Common draw chooses from
/// 82 types (28 eyes, 45 hair, 9 beard), a Rare draw from 20 and an Epic draw from 18. The Epic
/// types form six themed sets, each with one top, one middle and one bottom piece.
/// </summary>
public static class BlingFactory {
	// packs per rarity
	public readonly static Dictionary<BlingType.Rarity, RarityBlingTypes> blingCatalog = new Dictionary<BlingType.Rarity, RarityBlingTypes>()
	{
		{ BlingType.Rarity.Common, new RarityBlingTypes<BlingType_Common>(new BlingType_Common[] {

				new BlingType_Common(BlingType.Location.Middle, "eyes01"),
				new BlingType_Common(BlingType.Location.Middle, "eyes02"),
				new BlingType_Common(BlingType.Location.Middle, "eyes03"),
				new BlingType_Common(BlingType.Location.Middle, "eyes04"),
				new BlingType_Common(BlingType.Location.Middle, "eyes05"),
				new BlingType_Common(BlingType.Location.Middle, "eyes06"),
				new BlingType_Common(BlingType.Location.Middle, "eyes08"),
				new BlingType_Common(BlingType.Location.Middle, "eyes09"),
				new BlingType_Common(BlingType.Location.Middle, "eyes10"),
				new BlingType_Common(BlingType.Location.Middle, "eyes11"),
				new BlingType_Common(BlingType.Location.Middle, "eyes12"),
				new BlingType_Common(BlingType.Location.Middle, "eyes13"),
				new BlingType_Common(BlingType.Location.Middle, "eyes14"),
				new BlingType_Common(BlingType.Location.Middle, "eyes15"),
				new BlingType_Common(BlingType.Location.Middle, "eyes16"),
				new BlingType_Common(BlingType.Location.Middle, "eyes17"),
				new BlingType_Common(BlingType.Location.Middle, "eyes18"),
				new BlingType_Common(BlingType.Location.Middle, "eyes19"),
				new BlingType_Common(BlingType.Location.Middle, "eyes20"),
				new BlingType_Common(BlingType.Location.Middle, "eyes21"),
				new BlingType_Common(BlingType.Location.Middle, "eyes22"),
				new BlingType_Common(BlingType.Location.Middle, "eyes23"),
				new BlingType_Common(BlingType.Location.Middle, "eyes24"),
				new BlingType_Common(BlingType.Location.Middle, "eyes25"),
				new BlingType_Common(BlingType.Location.Middle, "eyes26"),
				new BlingType_Common(BlingType.Location.Middle, "eyes27"),
				new BlingType_Common(BlingType.Location.Middle, "eyes28"),
				new BlingType_Common(BlingType.Location.Middle, "eyes29"),

				new BlingType_Common(BlingType.Location.Top, "hair01"),
				new BlingType_Common(BlingType.Location.Top, "hair02"),
				new BlingType_Common(BlingType.Location.Top, "hair03"),
				new BlingType_Common(BlingType.Location.Top, "hair04"),
				new BlingType_Common(BlingType.Location.Top, "hair05"),
				new BlingType_Common(BlingType.Location.Top, "hair06"),
				new BlingType_Common(BlingType.Location.Top, "hair07"),
				new BlingType_Common(BlingType.Location.Top, "hair08"),
				new BlingType_Common(BlingType.Location.Top, "hair09"),
				new BlingType_Common(BlingType.Location.Top, "hair10"),
				new BlingType_Common(BlingType.Location.Top, "hair11"),
				new BlingType_Common(BlingType.Location.Top, "hair12"),
				new BlingType_Common(BlingType.Location.Top, "hair13"),
				new BlingType_Common(BlingType.Location.Top, "hair14"),
				new BlingType_Common(BlingType.Location.Top, "hair15"),
				new BlingType_Common(BlingType.Location.Top, "hair16"),
				new BlingType_Common(BlingType.Location.Top, "hair17"),
				new BlingType_Common(BlingType.Location.Top, "hair18"),
				new BlingType_Common(BlingType.Location.Top, "hair19"),
				new BlingType_Common(BlingType.Location.Top, "hair20"),
				new BlingType_Common(BlingType.Location.Top, "hair21"),
				new BlingType_Common(BlingType.Location.Top, "hair22"),
				new BlingType_Common(BlingType.Location.Top, "hair23"),
				new BlingType_Common(BlingType.Location.Top, "hair24"),
				new BlingType_Common(BlingType.Location.Top, "hair25"),
				new BlingType_Common(BlingType.Location.Top, "hair26"),
				new BlingType_Common(BlingType.Location.Top, "hair27"),
				new BlingType_Common(BlingType.Location.Top, "hair28"),
				new BlingType_Common(BlingType.Location.Top, "hair29"),
				new BlingType_Common(BlingType.Location.Top, "hair30"),
				new BlingType_Common(BlingType.Location.Top, "hair31"),
				new BlingType_Common(BlingType.Location.Top, "hair32"),
				new BlingType_Common(BlingType.Location.Top, "hair33"),
				new BlingType_Common(BlingType.Location.Top, "hair34"),
				new BlingType_Common(BlingType.Location.Top, "hair35"),
				new BlingType_Common(BlingType.Location.Top, "hair36"),
				new BlingType_Common(BlingType.Location.Top, "hair37"),
				new BlingType_Common(BlingType.Location.Top, "hair38"),
				new BlingType_Common(BlingType.Location.Top, "hair39"),
				new BlingType_Common(BlingType.Location.Top, "hair40"),
				new BlingType_Common(BlingType.Location.Top, "hair41"),
				new BlingType_Common(BlingType.Location.Top, "hair42"),
				new BlingType_Common(BlingType.Location.Top, "hair43"),
				new BlingType_Common(BlingType.Location.Top, "hair44"),
				new BlingType_Common(BlingType.Location.Top, "hair45"),

				new BlingType_Common(BlingType.Location.Bottom, "beard01"),
				new BlingType_Common(BlingType.Location.Bottom, "beard02"),
				new BlingType_Common(BlingType.Location.Bottom, "beard03"),
				new BlingType_Common(BlingType.Location.Bottom, "beard04"),
				new BlingType_Common(BlingType.Location.Bottom, "beard05"),
				new BlingType_Common(BlingType.Location.Bottom, "beard06"),
				new BlingType_Common(BlingType.Location.Bottom, "beard07"),
				new BlingType_Common(BlingType.Location.Bottom, "beard08"),
				new BlingType_Common(BlingType.Location.Bottom, "beard09"),

			}
		)
		},
		{ BlingType.Rarity.Rare, new RarityBlingTypes<BlingType_Rare>(new BlingType_Rare[] {
				new BlingType_Rare(BlingType.Location.Middle, "eyes07"),
				new BlingType_Rare(BlingType.Location.Middle, "eyes30"),

				new BlingType_Rare(BlingType.Location.Bottom, "jewelry01"),
				new BlingType_Rare(BlingType.Location.Bottom, "jewelry02"),
				new BlingType_Rare(BlingType.Location.Bottom, "jewelry03"),
				new BlingType_Rare(BlingType.Location.Bottom, "jewelry04"),
				new BlingType_Rare(BlingType.Location.Bottom, "jewelry05"),
				new BlingType_Rare(BlingType.Location.Bottom, "jewelry06"),
				new BlingType_Rare(BlingType.Location.Bottom, "jewelry07"),

				new BlingType_Rare(BlingType.Location.Bottom, "neck01"),
				new BlingType_Rare(BlingType.Location.Bottom, "neck02"),
				new BlingType_Rare(BlingType.Location.Bottom, "neck03"),
				new BlingType_Rare(BlingType.Location.Bottom, "neck04"),
				new BlingType_Rare(BlingType.Location.Bottom, "neck05"),
				new BlingType_Rare(BlingType.Location.Bottom, "neck06"),
				new BlingType_Rare(BlingType.Location.Bottom, "neck07"),
				new BlingType_Rare(BlingType.Location.Bottom, "neck08"),

				new BlingType_Rare(BlingType.Location.Middle, "lips01"),
				new BlingType_Rare(BlingType.Location.Middle, "lips02"),

				new BlingType_Rare(BlingType.Location.Bottom, "nose01"),
			}
		)
		},{ BlingType.Rarity.Epic, new RarityBlingTypes<BlingType_Epic>(new BlingType_Epic[] {

				new BlingType_Epic(BlingType.Location.Bottom, "cat_bottom"),
				new BlingType_Epic(BlingType.Location.Top, "cat_ears"),
				new BlingType_Epic(BlingType.Location.Middle, "cat_eyes"),

				new BlingType_Epic(BlingType.Location.Bottom, "cyborg_collar"),
				new BlingType_Epic(BlingType.Location.Middle, "cyborg_skull"),
				new BlingType_Epic(BlingType.Location.Top, "cyborg_top"),

				new BlingType_Epic(BlingType.Location.Bottom, "devil_bottom"),
				new BlingType_Epic(BlingType.Location.Middle, "devil_eyes"),
				new BlingType_Epic(BlingType.Location.Top, "devil_horns"),

				new BlingType_Epic(BlingType.Location.Bottom, "goth_bottom"),
				new BlingType_Epic(BlingType.Location.Middle, "goth_eyes"),
				new BlingType_Epic(BlingType.Location.Top, "goth_hair"),

				new BlingType_Epic(BlingType.Location.Bottom, "mardigras_bottom"),
				new BlingType_Epic(BlingType.Location.Middle, "mardigras_eyes"),
				new BlingType_Epic(BlingType.Location.Top, "mardigras_hair"),

				new BlingType_Epic(BlingType.Location.Bottom, "pirate_beard"),
				new BlingType_Epic(BlingType.Location.Top, "pirate_hat"),
				new BlingType_Epic(BlingType.Location.Middle, "pirate_middle")
			}
		)
		}};
	
	/// <summary>
	/// GemsForBling reads the integer gem value from here: 10 for Common, 50 for Rare and 200 for
	/// Epic. The float weights 0.9 + 0.095 + 0.005 sum to 1.0 for the roulette list. A rarity
	/// missing here would make GemsForBling throw KeyNotFoundException.
	/// </summary>
	public readonly static Dictionary<BlingType.Rarity, BlingData> blingDataConst = new Dictionary<BlingType.Rarity, BlingData>()
	{
		{ BlingType.Rarity.Common, new BlingData(0.9f, 10) },
		{ BlingType.Rarity.Rare, new BlingData(0.095f, 50) },
		{ BlingType.Rarity.Epic, new BlingData(0.005f, 200) }
	};

	/// <summary>
	/// Maps a reward type to how many blings of each rarity it grants: Recipe1 gives one Rare, and
	/// Recipe2 gives one Rare plus one Epic. Neither recipe has a Common entry.
	/// </summary>
	public readonly static Dictionary<BlingBox.RewardTypes, Dictionary<BlingType.Rarity, int>> blingRewardConst = new Dictionary<BlingBox.RewardTypes, Dictionary<BlingType.Rarity, int>>() 
	{
		{ BlingBox.RewardTypes.Recipe1, new Dictionary<BlingType.Rarity, int> { { BlingType.Rarity.Rare, 1 } } },
		{ BlingBox.RewardTypes.Recipe2, new Dictionary<BlingType.Rarity, int> { { BlingType.Rarity.Rare, 1 }, {BlingType.Rarity.Epic, 1} } }
	};

    /// <summary>
    /// Built from the weights over 1000 slots, so the 0.5% epic weight gets whole slots;
    /// initialised after blingDataConst because static fields run in textual order, so moving this
    /// above that field would read null.
    /// </summary>
    private readonly static List<BlingType.Rarity> rouletteList = blingDataConst.CreateRouletteList (1000);

	/// <summary>
	/// NumberOfBlings and HoursToOpen both index this table, so every BlingBox.Types they are
	/// called with needs an entry here, or the indexer throws KeyNotFoundException.
	/// </summary>
	public readonly static Dictionary<BlingBox.Types, BlingBoxData> blingboxDataConst = new Dictionary<BlingBox.Types, BlingBoxData>()
	{
		{ BlingBox.Types.Regular, new BlingBoxData(1, 4) },
		{ BlingBox.Types.Big, new BlingBoxData(5, 0) },
		{ BlingBox.Types.Bigazz, new BlingBoxData(10, 0) }
	};

	/// <summary>
	/// Rows must stay ascending by Key (minutes) because CostForTime binary-searches them. Each
	/// Value is what CostForTime returns for any time from that Key up to the next row's Key.
	/// Values ascend too, with steps of two at 120 and 180.
	/// </summary>
	public readonly static KeyValuePair<int, int>[] blingboxUnlockConst = new KeyValuePair<int, int>[] {
		new KeyValuePair<int, int>(0,0), //0m / 0h
		new KeyValuePair<int, int>(10,1), //10m / .1666
		new KeyValuePair<int, int>(20,2), //20m / .3333
		new KeyValuePair<int, int>(30,3), //30m / .500
		new KeyValuePair<int, int>(40,4), //40m / .6666
		new KeyValuePair<int, int>(50,5), //50m / .8333
		new KeyValuePair<int, int>(60,6), //Om / 1h
		new KeyValuePair<int, int>(70,7), 
		new KeyValuePair<int, int>(80,8),
		new KeyValuePair<int, int>(90,9),
		new KeyValuePair<int, int>(100,10),
		new KeyValuePair<int, int>(110,11),
		new KeyValuePair<int, int>(120,13), //2Om / 2h
		new KeyValuePair<int, int>(130,14),
		new KeyValuePair<int, int>(140,15),
		new KeyValuePair<int, int>(150,16),
		new KeyValuePair<int, int>(160,17),
		new KeyValuePair<int, int>(170,18),
		new KeyValuePair<int, int>(180,20), //3Om / 3h
		new KeyValuePair<int, int>(190,21),
		new KeyValuePair<int, int>(200,22),
		new KeyValuePair<int, int>(210,23),
		new KeyValuePair<int, int>(220,24),
		new KeyValuePair<int, int>(230,25)
	};
	
	/// <summary>
	/// Draws one entry of the roulette list, so a rarity's chance follows how many slots it holds
	/// there rather than being one in three.
	/// </summary>
	public static BlingType.Rarity RandomRarity()
	{
        return rouletteList.RandomOne();
	}

	public static Bling RandomBling()
	{
		// Two-stage draw: rarity by weight, then a type within that rarity, then CreateBling picks
		// the color (Epic types always get ColorType.None).
		return blingCatalog[RandomRarity()].RandomBlingType().CreateBling();
	}

	public static Bling RandomBling(BlingType.Rarity rarity)
	{
		// Skips the weighted roll; the caller's rarity must be a blingCatalog key or the indexer
		// throws.
		return blingCatalog[rarity].RandomBlingType().CreateBling();
	}

	public static Bling RandomBling(BlingType.Location location)
	{
		// Flattens every rarity and filters by location, so rarity weights play no part and each
		// matching type is one candidate. For Top that is 45 common hair types and 6 epic tops, 51
		// in all.
		return blingCatalog.SelectMany(p => p.Value.BlingTypes()).Where (b => b.location == location).RandomOne().CreateBling();
	}
	
	/// <summary>
	/// Crosses every type of the rarity with every color that type reports, so an Epic type yields
	/// a single Bling. The iterator is lazy, so the catalog is read again on each enumeration.
	/// </summary>
	public static IEnumerable<Bling> AllBling(BlingType.Rarity rarity)
	{
		foreach (var type in blingCatalog[rarity].BlingTypes())
		{
			foreach (var bling in type.AllBlings())
			{
				yield return bling;
			}
		}
	}

	private static List<Bling> AvailableBlings(BlingType.Rarity rarity)
	{
		// Starts from every bling of the rarity and removes the owned ones, relying on Bling
		// equality and hashing to match them.
		var available = new HashSet<Bling>(AllBling(rarity));
        // The result is empty when every bling of the rarity is already owned.
        available.ExceptWith (InventoryController.BlingsOfRarity (rarity));
		return new List<Bling>(available);
	}

	// returns a list of 'numberOfBlings' blings of the given rarity starting with blings not yet owned then random selections
	public static IEnumerable<Bling> RandomBlings(BlingType.Rarity rarity, int numberOfBlings)
	{
		// Runs only when enumeration starts, since this is an iterator, so inventory changes made
		// before then are reflected.
		var availableBlings = AvailableBlings(rarity);
		// Shuffling makes the unowned prefix random; without it, the set's enumeration order would
		// decide which unowned blings come first.
		availableBlings.Shuffle();
		var returnedBlings = new HashSet<Bling>();

		// First phase: up to numberOfBlings unowned blings. For example, with 3 unowned and 5
		// requested, all 3 come out here.
		for (int i = 0; i < numberOfBlings && i < availableBlings.Count; i++)
		{
			yield return availableBlings[i];
			// The Add runs after the yield, once the caller asks for the next item, so the set is
			// complete before the second loop begins.
			returnedBlings.Add(availableBlings[i]);
		}
		
		// Second phase, only when fewer unowned blings exist than requested. Continuing the
		// example, i takes the values 3 and 4, adding 2 random draws that may already be owned.
		for (int i = availableBlings.Count; i < numberOfBlings; i++)
		{
			var newBling = RandomBling(rarity);
			// Redraws until the bling differs from everything already returned, so the sequence
			// holds no duplicates.
			while (returnedBlings.Contains(newBling))
			{
				newBling = RandomBling(rarity);
			}
			
			returnedBlings.Add(newBling);
			yield return newBling;
		}
	}

	public static int GemsForBling(Bling bling)
	{
		// Looks up the gem value by the bling's rarity, for example 200 for an Epic.
		return blingDataConst[bling.type.rarity].gems;
	}
	
	public static int NumberOfBlings(BlingBox.Types blingboxType)
	{
		// Reads the box's bling count from blingboxDataConst.
		return blingboxDataConst[blingboxType].numberOfBlings;
	}
	
	public static int HoursToOpen(BlingBox.Types blingboxType)
	{
		// Reads the box's opening time in hours from blingboxDataConst.
		return blingboxDataConst[blingboxType].hoursToOpen;
	}

	/// <summary>
	/// Yields the same sequence as AllBling for the same rarity.
	/// </summary>
	public static IEnumerable<Bling> BlingsOfType(BlingType.Rarity rarity)
	{
		foreach (var type in blingCatalog[rarity].BlingTypes())
		{
			foreach (var bling in type.AllBlings())
				yield return bling;
		}
	}

	/// <summary>
	/// Maps elapsed minutes to a cost: an exact Key match returns that row's Value; otherwise it
	/// returns the Value of the row with the largest Key below minutes.
	/// </summary>
	public static int CostForTime(int minutes)
	{
		var key = new KeyValuePair<int, int>(minutes, 0);

		int idx = System.Array.BinarySearch(blingboxUnlockConst, key, new TimeComparer());
		// A miss returns the bitwise complement of the insertion point, and subtracting one steps
		// back to the row below. For example, 125 minutes would be inserted before 130 at index
		// 13, so idx becomes 12 and the cost is 13; 500 minutes gives idx 23 and a cost of 25.
		if (idx < 0)
			idx = ~idx - 1;

		// ElementAtOrDefault covers minutes below the first row: negative minutes give idx -1, and
		// the default pair's Value is 0.
		return blingboxUnlockConst.ElementAtOrDefault(idx).Value;
	}

}

/// <summary>
/// Non-generic base so blingCatalog can store RarityBlingTypes&lt;T&gt; for different T under one
/// value type.
/// </summary>
public abstract class RarityBlingTypes {

	public abstract BlingType FindType(BlingType.Rarity rarity, BlingType.Location location, string spriteName);
	public abstract BlingType RandomBlingType();
	public abstract IEnumerable<BlingType> BlingTypes();
}

public class RarityBlingTypes<T> : RarityBlingTypes where T : BlingType {

	/// <summary>
	/// Types keyed by their key string, such as "Common:Middle:eyes01".
	/// </summary>
	LookupTable<string, T> blingTypeLookup;

	public RarityBlingTypes (IEnumerable<T> types)
	{
		// Each entry is keyed by the type's own key, so FindType matches only when rarity,
		// location and sprite name all agree with a catalog entry.
		blingTypeLookup = new LookupTable<string, T>(types.Select (t => new KeyValuePair<string, T>(t.key, t)));
	}

	public override BlingType FindType(BlingType.Rarity rarity, BlingType.Location location, string spriteName)
	{
		// GetKey formats exactly as the key property does, which is what lets this lookup hit.
		return blingTypeLookup.Lookup(BlingType.GetKey(rarity, location, spriteName));
	}

	public override BlingType RandomBlingType()
	{
		return blingTypeLookup.RandomOne();
	}

	public override IEnumerable<BlingType> BlingTypes()
	{
		// Yields the stored T values as plain BlingType.
		foreach (var blingType in blingTypeLookup)
			yield return blingType;
	}
}
/// <summary>
/// Empty subclass that gives CostForTime a concrete comparer for its pair array.
/// </summary>
public class TimeComparer : KeyValuePairComparer<int, int> {

}
