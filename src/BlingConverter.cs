/*
 * Newtonsoft converters rebuild blings and boxes from saved JSON by reading single fields and
 * calling constructors or catalog lookups, instead of filling objects directly. A bling's type is
 * found in the catalog by rarity, location and sprite name, so each loaded bling uses the
 * catalog's own type object. Boxes hand their fields to BlingBox's restoring constructor.
 */
using System;
using Newtonsoft.Json.Linq;

public class BlingTypeConverter : JsonCreationConverter<BlingType>
{
	protected override BlingType Create(Type objectType, JObject jObject) {
		var rarity = jObject.ToObject<BlingType.Rarity>("rarity");
		var location = jObject.ToObject<BlingType.Location>("location");
		var spriteName = jObject.ToObject<string>("spriteName");

		// The catalog is indexed by rarity first, then searched with all three keys.
		return BlingFactory.blingCatalog [rarity].FindType (rarity, location, spriteName);
	}
}

public class BlingConverter : JsonCreationConverter<Bling>
{
	protected override Bling Create(Type objectType, JObject jObject) {
		var type = jObject.ToObject<BlingType>("type", new BlingTypeConverter());
		var colorType = jObject.ToObject<Bling.ColorType>("colorType");

		return new Bling(type, colorType);
	}
}

public class BlingBoxConverter : JsonCreationConverter<BlingBox>
{
	protected override BlingBox Create(Type objectType, JObject jObject) {
		var type = jObject.ToObject<BlingBox.Types>("type");
		var state = jObject.ToObject<BlingBox.States>("state");
		var deliveredAt = jObject.ToObject<DateTime?>("deliveredAt");
		var didReopen = jObject.ToObject<bool>("didReopen");
		var rewardType = jObject.ToObject<BlingBox.RewardTypes>("rewardType");
		var purchased = jObject.ToObject<bool>("purchased");
		// Blings are read with BlingConverter, so each one resolves its type through the catalog
		// lookup.
		var blings = jObject.ToObject<Bling[]>("blings", new BlingConverter());

		return new BlingBox (type, deliveredAt, state, blings, didReopen, rewardType, purchased);
	}
}
