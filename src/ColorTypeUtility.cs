/*
 * Enumerates or randomly picks ColorType values through Utility helpers, passing ColorType.None to
 * each.
 */
using System.Collections.Generic;

public static class ColorTypeUtility {
	public static IEnumerable<ColorType> AllColorTypes() {
		return Utility.EnumEnumerable<ColorType>(ColorType.None);
	}
	
	public static ColorType RandomColorType() {
		return Utility.RandomEnum<ColorType>(ColorType.None);
	}
}
