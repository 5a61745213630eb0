/*
 * Describes a bling type by rarity, location and sprite name, with value equality over those three
 * fields and a string key built from them. AllBlings pairs the type with each color that AllColors
 * reports. The Epic subclass narrows both AllColors and CreateBling to ColorType.None, while the
 * Common and Rare subclasses only fix the rarity.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

public abstract class BlingType {

	public enum Rarity
	{
		Common = 0,
		Rare,
		Epic,
	}

	public enum Location {
		Top = 0,
		Middle,
		Bottom
	}

	public readonly Rarity rarity;
	public readonly Location location;
	public readonly string spriteName;
	
	public BlingType(Rarity rarity, Location location, string spriteName)
	{
		this.rarity = rarity;
		this.location = location;
		this.spriteName = spriteName;
	}

    /// <summary>
    /// The key is derived on every read, so it is left out of JSON; with enum names it reads like
    /// "Rare:Bottom:neck01".
    /// </summary>
    [JsonIgnore]
	public string key { get { return GetKey(rarity, location, spriteName); }}

	public static string GetKey(Rarity rarity, Location location, string spriteName)
	{
		return string.Format("{0}:{1}:{2}", rarity, location, spriteName);
	}

	public bool Equals(BlingType other)
	{
		return rarity == other.rarity && location == other.location && spriteName == other.spriteName;
	}
	
	public override bool Equals(object other)
	{
		var _other = other as BlingType;
		if (_other == null)
			return false;
		
		return Equals(_other);
	}

	public override int GetHashCode()
	{
		// Equal types share all three fields and so hash alike. Common(0) with Middle(1) and
		// Rare(1) with Top(0) both XOR to 1, so those pairs collide when their sprite names match.
		return (int)rarity ^ (int)location ^ spriteName.GetHashCode();	
	}

	public virtual IEnumerable<Bling.ColorType> AllColors()
	{
		foreach (var color in Utility.EnumEnumerable<Bling.ColorType>(Bling.ColorType.None)) //.None means no color
			yield return color;
	}

	public virtual Bling CreateBling()
	{
		return new Bling(this, Utility.EnumEnumerable<Bling.ColorType>(Bling.ColorType.None).RandomOne());
	}

	public IEnumerable<Bling> AllBlings()
	{
		foreach (var color in AllColors())
		{
			yield return new Bling(this, color);
		}
	}
	
	public override string ToString ()
	{
		return string.Format("rarity:{0} location:{1} sprite:{2}", rarity, location, spriteName);
	}
}

public class BlingType_Common : BlingType
{
	public BlingType_Common(Location location, string spriteName) : base(Rarity.Common, location, spriteName) {}
}
public class BlingType_Rare : BlingType
{
    public BlingType_Rare(Location location, string spriteName) : base(Rarity.Rare, location, spriteName) {}
}

public class BlingType_Epic : BlingType
{
    public BlingType_Epic(Location location, string spriteName) : base(Rarity.Epic, location, spriteName) {}

	public override IEnumerable<Bling.ColorType> AllColors()
	{
		yield return Bling.ColorType.None; // no colors for epic blings
	}

	public override Bling CreateBling()
	{
		return new Bling(this, Bling.ColorType.None);
	}

}
