using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

public class InventoryModel : Model<InventoryModel>
{
	public HashSet<Relic> relics;
	public HashSet<Bling> blings;
	public HashSet<string> bases;  // needed because "basesPurchased" conflicts with private model field.

	public InventoryModel() {
		relics = new HashSet<Relic>();
		blings = new HashSet<Bling>();
	    bases = new HashSet<string>();
	}
};

public static class InventoryController
{
	static InventoryModel _model;
	/// <summary>
	/// Loaded lazily on first access; the converter is needed to read blings back from the save.
	/// </summary>
	static InventoryModel model { get {
			if (_model == null)
				_model = InventoryModel.Load(new BlingConverter());
			return _model;
		}
	}

	public static void Clear()
	{
		model.Delete();
		_model = null;
	}

    public static bool Contains(Bling bling) {
        return model.blings.Contains(bling);
    }

    public static Bling[] Acquire(IEnumerable<Bling> blings)
	{
		// Returns the blings that were already owned before this call, so the caller can tell
		// duplicates from new ones.
		var intersection = model.blings.Intersect(blings).ToArray();
		model.blings.UnionWith(blings);
		// save at the end.  (Rare crash here if exiting app while saving.)
		model.Save (false);
		return intersection;
	}

    // unlocked blings and basses will use this interface.
    public static IEnumerable<Bling> blings { get {
			foreach (var bling in model.blings)
			{
				yield return bling;
			}
		}
	}

    // all blings that are acquired of a given rarity.
    public static IEnumerable<Bling> BlingsOfRarity(BlingType.Rarity rarity)
    {
    	return blings.Where(b => b.type.rarity == rarity);
    }

    // all blings that are acquired of a given location (top, middle, bottom)
    public static IEnumerable<Bling> BlingsOfLocation(BlingType.Location location)
    {
		return blings.Where(b => b.type.location == location);
    }

	// return one acquired bling of given location.
	public static Bling RandomBling(BlingType.Location location)
	{
		return BlingsOfLocation(location).RandomOne();
	}
	
	// returns true if we have every bling of the given rarity
	public static bool ContainsAllBling(BlingType.Rarity rarity)
	{
		var missingBling = new HashSet<Bling>(BlingFactory.AllBling(rarity));
		missingBling.ExceptWith(BlingsOfRarity(rarity));
		return missingBling.Count == 0;
	}

    // BASE HANDLING
    // all bases purchased or unlocked with gameplay.
    public static List<string> basesPurchased { get { return null; } set
        {
            model.bases = new HashSet<string> (value);
            model.Save (false);
        }
    }

    // bases we own.
	public static IEnumerable<string> bases { get {
			// An empty or missing set is replaced with the default base, but that replacement is
			// not saved.
			if (model.bases.IsNullOrEmpty())
				model.bases = new HashSet<string> { SpriteManager.DEFAULT_BASE_NAME };

            return model.bases;
		}
	}

	// return one acquired base for display
	public static string RandomBase()
	{
		return bases.RandomOne();
	}

	public static bool ContainsBase(string basename)
	{
		return bases.Contains(basename);
	}

	public static void AddBase(string basename) {
		model.bases.Add (basename);
		model.Save (false);
	}

}
