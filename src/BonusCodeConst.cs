/*
 * Maps bonus code strings to integer amounts, with one table for coins and one for gems; a code
 * may appear in both tables.
 */
using System.Collections.Generic;

public static class BonusCodeConst {
	public static Dictionary<string, int> coinBonus = new Dictionary<string, int> () {
		{ "cyg3cgn6", 200 },
		{ "3bo1j67j", 200 },
		{ "lzqqp6mj", 500 },
		{ "1ydxoa98", 1200 },
		{ "4cquafci", 2000 },
		{ "gb5ram5z", 3000 },
	};
	
	public static Dictionary<string, int> gemBonus = new Dictionary<string, int> () {
		{ "a0tqtbus", 50 },
		{ "n9l7c2ru", 100 },
		{ "gb5ram5z", 300 },
	};
}
