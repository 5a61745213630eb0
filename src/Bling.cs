/*
 * Describes a catalog entry that pairs a bling type with a colour. Its sprites and tint are not
 * stored: they are looked up on each access and left out of JSON. Equality and hashing use both
 * fields.
 */
using Newtonsoft.Json;
using UnityEngine;

public class Bling: CatalogItem<Bling>
{
	public enum ColorType
	{
		None,
		Pink,
		Blue,
		Orange,
		Green,
		Purple,
		Yellow,
		Red,
		Cyan,
		/// <summary>
		/// White shares value 0 with None, so Equals and GetHashCode cannot tell the two apart.
		/// </summary>
		White = None,

	}

	public readonly BlingType type;
	public readonly ColorType colorType;

	public Bling(BlingType type, ColorType colorType)
	{
		this.type = type;
		this.colorType = colorType;
	}


	[JsonIgnore]
	public Sprite sprite
	{
		get { return type.spriteName.BlingSprite(true); }
	}

	[JsonIgnore]
	public Sprite spriteGame
	{
		get { return type.spriteName.BlingSprite(false); }
	}

	[JsonIgnore]
	public Color color
	{
		get { return colorType.ColorForType(); }
	}


	[JsonIgnore]
	public override CatalogItem.Types catelogItemType
	{
		get
		{
			return CatalogItem.Types.Bling;
		}
	}

	public override bool Equals(Bling other)
	{
		if (other == null)
		{
			return false;
		}
		return type.Equals(other.type) && colorType == other.colorType;
	}
	public override int GetHashCode()
	{
		return type.GetHashCode() ^ (int)colorType;
	}

	

	public override string ToString()
	{
		return string.Format("[Bling: blingType={0} colorType={1}]", type, colorType);
	}
}
