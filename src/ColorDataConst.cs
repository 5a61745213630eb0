/*
 * Maps color enums to Unity Color values. data turns each ColorType into a Color built from 0 to
 * 255 channel values divided by 255. blingData reuses the eight Original* entries for the matching
 * Bling.ColorType values. Lookups go through the ColorForType overloads, and the Color extension
 * methods forward to them, so either enum can be read as colorType.Color() or through a static
 * call. Bling White is answered directly rather than from a table.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Must stay a non-generic static class, because C# only allows extension methods such as
/// Color(this ...) to be declared in one.
/// </summary>
public static class ColorDataConst {
	/// <summary>
	/// The collection initializer calls Add for each pair, so a repeated key would throw while the
	/// type initializes. Repeated colors are allowed and occur: LaserLemon and UnmellowYellow both
	/// hold (253, 252, 116)/255, and HotMagenta and PurplePizzazz share a value. The three-argument
	/// Color constructor leaves alpha at 1. In 205/255f the int is promoted because 255f is a
	/// float, giving about 0.804. ColorType.None has no entry.
	/// </summary>
	public static readonly Dictionary<ColorType, Color> data = new Dictionary<ColorType, Color>(){
		{ ColorType.OriginalPink, new Color (252f / 255f, 111f / 255f, 205f / 255f) },
		{ ColorType.OriginalBlue, new Color (15f / 255f, 145f / 255f, 1f) },
		{ ColorType.OriginalOrange, new Color (1f, 161f / 255f, 0f) },
		{ ColorType.OriginalGreen, new Color (54f / 255f, 204f / 255f, 46f / 255f) },
		{ ColorType.OriginalPurple, new Color (159f / 255f, 89f / 255f, 243f / 255f) },
		{ ColorType.OriginalYellow, new Color (253f / 255f, 220f / 255f, 0f) },
		{ ColorType.OriginalRed, new Color (250f / 255f, 66f / 255f, 65f / 255f) },
		{ ColorType.OriginalCyan, new Color (0f, 210f / 255f, 1f) },
		{ ColorType.OriginalForest, new Color (53f / 255f, 244f / 255f, 165f / 255f) },
		{ ColorType.OriginalSeaweed, new Color (18f / 255f, 123f / 255f, 60f / 255f) },

		{ ColorType.Mahogany, new Color(205/255f,74/255f,74/255f) },
		{ ColorType.FuzzyWuzzyBrown , new Color(204/255f,102/255f,102/255f)},
		{ ColorType.Chestnut , new Color(188/255f,93/255f,88/255f)},
		{ ColorType.RedOrange , new Color(1f,83/255f,73/255f)},
		{ ColorType.SunsetOrange , new Color(253/255f,94/255f,83/255f)},
		{ ColorType.Bittersweet , new Color(253/255f,124/255f,110/255f)},
		{ ColorType.Melon , new Color(253/255f,188/255f,180/255f)},
		{ ColorType.OutrageousOrange , new Color(1f,110/255f,74/255f)},
		{ ColorType.VividTangerine , new Color(1f,160/255f,137/255f)},
		{ ColorType.BurntSienna , new Color(234/255f,126/255f,93/255f)},
		{ ColorType.Brown , new Color(180/255f,103/255f,77/255f)},
		{ ColorType.Sepia , new Color(165/255f,105/255f,79/255f)},
		{ ColorType.Orange , new Color(1f,117/255f,56/255f)},
		{ ColorType.BurntOrange , new Color(1f,127/255f,73/255f)},
		{ ColorType.Copper , new Color(221/255f,148/255f,117/255f)},
		{ ColorType.MangoTango , new Color(1f,130/255f,67/255f)},
		{ ColorType.AtomicTangerine , new Color(1f,164/255f,116/255f)},
		{ ColorType.Beaver , new Color(159/255f,129/255f,112/255f)},
		{ColorType.AntiqueBrass , new Color(205/255f,149/255f,117/255f)},
		{ ColorType.DesertSand , new Color(239/255f,205/255f,184/255f)},
		{ ColorType.RawSienna , new Color(214/255f,138/255f,89/255f)},
		{ ColorType.Tumbleweed , new Color(222/255f,170/255f,136/255f)},
		{ ColorType.Tan , new Color(250/255f,167/255f,108/255f)},
		{ ColorType.Peach , new Color(1f,207/255f,171/255f)},
		{ ColorType.MacaroniandCheese , new Color(1f,189/255f,136/255f)},
		{ ColorType.Apricot , new Color(253/255f,217/255f,181/255f)},
		{ ColorType.NeonCarrot , new Color(1f,163/255f,67/255f)},
		{ ColorType.Almond , new Color(239/255f,219/255f,197/255f)},
		{ ColorType.YellowOrange , new Color(1f,182/255f,83/255f)},
		{ ColorType.Gold , new Color(231/255f,198/255f,151/255f)},
		{ ColorType.Shadow , new Color(138/255f,121/255f,93/255f)},
		{ ColorType.BananaMania , new Color(250/255f,231/255f,181/255f)},
		{ ColorType.Sunglow , new Color(1f,207/255f,72/255f)},
		{ ColorType.Goldenrod , new Color(252/255f,217/255f,117/255f)},
		{ ColorType.Dandelion , new Color(253/255f,219/255f,109/255f)},
		{ ColorType.Yellow , new Color(252/255f,232/255f,131/255f)},
		{ ColorType.GreenYellow , new Color(240/255f,232/255f,145/255f)},
		{ ColorType.SpringGreen , new Color(236/255f,234/255f,190/255f)},
		{ ColorType.OliveGreen , new Color(186/255f,184/255f,108/255f)},
		{ ColorType.LaserLemon , new Color(253/255f,252/255f,116/255f)},
		{ ColorType.UnmellowYellow , new Color(253/255f,252/255f,116/255f)},
		{ ColorType.Canary , new Color(1f, 1f, 153/255f)},
		{ ColorType.YellowGreen , new Color(197/255f,227/255f,132/255f)},
		{ ColorType.InchWorm , new Color(178/255f,236/255f,93/255f)},
		{ ColorType.Asparagus , new Color(135/255f,169/255f,107/255f)},
		{ ColorType.GrannySmithApple , new Color(168/255f,228/255f,160/255f)},
		{ ColorType.ElectricLime , new Color(29/255f,249/255f,20/255f)},
		{ ColorType.ScreaminGreen , new Color(118/255f,1f,122/255f)},
		{ ColorType.Fern , new Color(113/255f,188/255f,120/255f)},
		{ ColorType.ForestGreen , new Color(109/255f,174/255f,129/255f)},
		{ ColorType.SeaGreen , new Color(159/255f,226/255f,191/255f)},
		{ ColorType.Green , new Color(28/255f,172/255f,120/255f)},
		{ ColorType.MountainMeadow , new Color(48/255f,186/255f,143/255f)},
		{ ColorType.Shamrock , new Color(69/255f,206/255f,162/255f)},
		{ ColorType.JungleGreen , new Color(59/255f,176/255f,143/255f)},
		{ ColorType.CaribbeanGreen , new Color(28/255f,211/255f,162/255f)},
		{ ColorType.TropicalRainForest , new Color(23/255f,128/255f,109/255f)},
		{ ColorType.PineGreen , new Color(21/255f,128/255f,120/255f)},
		{ ColorType.RobinEggBlue , new Color(31/255f,206/255f,203/255f)},
		{ ColorType.Aquamarine , new Color(120/255f,219/255f,226/255f)},
		{ ColorType.TurquoiseBlue , new Color(119/255f,221/255f,231/255f)},
		{ ColorType.SkyBlue , new Color(128/255f,218/255f,235/255f)},
		{ ColorType.OuterSpace , new Color(65/255f,74/255f,76/255f)},
		{ ColorType.BlueGreen , new Color(25/255f,158/255f,189/255f)},
		{ ColorType.PacificBlue , new Color(28/255f,169/255f,201/255f)},
		{ ColorType.Cerulean , new Color(29/255f,172/255f,214/255f)},
		{ ColorType.Cornflower , new Color(154/255f,206/255f,235/255f)},
		{ ColorType.MidnightBlue , new Color(26/255f,72/255f,118/255f)},
		{ ColorType.NavyBlue , new Color(25/255f,116/255f,210/255f)},
		{ ColorType.Denim , new Color(43/255f,108/255f,196/255f)},
		{ ColorType.Blue , new Color(31/255f,117/255f,254/255f)},
		{ ColorType.Periwinkle , new Color(197/255f,208/255f,230/255f)},
		{ ColorType.CadetBlue , new Color(176/255f,183/255f,198/255f)},
		{ ColorType.Indigo , new Color(93/255f,118/255f,203/255f)},
		{ ColorType.WildBlueYonder , new Color(162/255f,173/255f,208/255f)},
		{ ColorType.Manatee , new Color(151/255f,154/255f,170/255f)},
		{ ColorType.BlueBell , new Color(173/255f,173/255f,214/255f)},
		{ ColorType.BlueViolet , new Color(115/255f,102/255f,189/255f)},
		{ ColorType.PurpleHeart , new Color(116/255f,66/255f,200/255f)},
		{ ColorType.RoyalPurple , new Color(120/255f,81/255f,169/255f)},
		{ ColorType.PurpleMountainsMajesty , new Color(157/255f,129/255f,186/255f)},
		{ ColorType.VioletPurple , new Color(146/255f,110/255f,174/255f)},
		{ ColorType.Wisteria , new Color(205/255f,164/255f,222/255f)},
		{ ColorType.VividViolet , new Color(143/255f,80/255f,157/255f)},
		{ ColorType.Fuchsia , new Color(195/255f,100/255f,197/255f)},
		{ ColorType.ShockingPink , new Color(251/255f,126/255f,253/255f)},
		{ ColorType.PinkFlamingo , new Color(252/255f,116/255f,253/255f)},
		{ ColorType.Plum , new Color(142/255f,69/255f,133/255f)},
		{ ColorType.HotMagenta , new Color(1f, 29/255f, 206/255f)},
		{ ColorType.PurplePizzazz , new Color(1f, 29/255f, 206/255f)},
		{ ColorType.RazzleDazzleRose , new Color(1f, 72/255f, 208/255f)},
		{ ColorType.Orchid , new Color(230/255f,168/255f,215/255f)},
		{ ColorType.RedViolet , new Color(192/255f,68/255f,143/255f)},
		{ ColorType.Eggplant , new Color(110/255f,81/255f,96/255f)},
		{ ColorType.Cerise , new Color(221/255f,68/255f,146/255f)},
		{ ColorType.WildStrawberry , new Color(1f, 67/255f, 164/255f)},
		{ ColorType.Magenta , new Color(246/255f,100/255f,175/255f)},
		{ ColorType.Lavender , new Color(252/255f,180/255f,213/255f)},
		{ ColorType.CottonCandy , new Color(1f,188/255f,217/255f)},
		{ ColorType.VioletRed , new Color(247/255f,83/255f,148/255f)},
		{ ColorType.CarnationPink , new Color(1f,170/255f,204/255f)},
		{ ColorType.Razzmatazz , new Color(227/255f,37/255f,107/255f)},
		{ ColorType.PiggyPink , new Color(253/255f,215/255f,228/255f)},
		{ ColorType.JazzberryJam , new Color(202/255f,55/255f,103/255f)},
		{ ColorType.Blush , new Color(222/255f,93/255f,131/255f)},
		{ ColorType.TickleMePink , new Color(252/255f,137/255f,172/255f)},
		{ ColorType.PinkSherbet , new Color(247/255f,128/255f,161/255f)},
		{ ColorType.Maroon , new Color(200/255f,56/255f,90/255f)},
		{ ColorType.Red , new Color(238/255f,32/255f,77/255f)},
		{ ColorType.RadicalRed , new Color(1f, 73/255f, 108/255f)},
		{ ColorType.Mauvelous , new Color(239/255f,152/255f,170/255f)},
		{ ColorType.WildWatermelon , new Color(252/255f,108/255f,133/255f)},
		{ ColorType.Scarlet , new Color(252/255f,40/255f,71/255f)},
		{ ColorType.Salmon , new Color(1f, 155/255f, 170/255f)},
		{ ColorType.BrickRed , new Color(203/255f,65/255f,84/255f)},
		{ ColorType.White , new Color(237/255f,237/255f,237/255f)},
		{ ColorType.Timberwolf , new Color(219/255f,215/255f,210/255f)},
		{ ColorType.Silver , new Color(205/255f,197/255f,194/255f)},
		{ ColorType.Gray , new Color(149/255f,145/255f,140/255f)},
		{ ColorType.Black , new Color(35/255f,35/255f,35/255f)},
	};


	/// <summary>
	/// Static field initializers run in textual order, so data is already filled when these lines
	/// index it. If this field were placed above data, data would still be null here and type
	/// initialization would fail. Each value equals its Original* entry; for example, Bling Pink is
	/// (252/255, 111/255, 205/255). Bling.ColorType.White has no key.
	/// </summary>
	public static readonly Dictionary<Bling.ColorType, Color> blingData = new Dictionary<Bling.ColorType, Color> () {
		{ Bling.ColorType.Pink, ColorDataConst.data[ColorType.OriginalPink] },
		{ Bling.ColorType.Blue, ColorDataConst.data[ColorType.OriginalBlue] },
		{ Bling.ColorType.Orange, ColorDataConst.data[ColorType.OriginalOrange] },
		{ Bling.ColorType.Green, ColorDataConst.data[ColorType.OriginalGreen] },
		{ Bling.ColorType.Purple, ColorDataConst.data[ColorType.OriginalPurple] },
		{ Bling.ColorType.Yellow, ColorDataConst.data[ColorType.OriginalYellow] },
		{ Bling.ColorType.Red, ColorDataConst.data[ColorType.OriginalRed] },
		{ Bling.ColorType.Cyan, ColorDataConst.data[ColorType.OriginalCyan] },
	};
	
	/// <summary>
	/// Uses a plain indexer, so a ColorType without an entry, such as ColorType.None, throws
	/// KeyNotFoundException instead of returning a default color.
	/// </summary>
	public static Color ColorForType(ColorType colorType) {
		return data[colorType];
	}

	/// <summary>
	/// Extension form of the lookup above, letting callers write colorType.Color(); it fails in the
	/// same cases.
	/// </summary>
	public static Color Color(this ColorType colorType) {
		return ColorForType(colorType);
	}
	
	/// <summary>
	/// Extension overload for Bling colors; overload resolution picks it over the ColorType version
	/// by the argument's enum type.
	/// </summary>
	public static Color ColorForType(this Bling.ColorType colorType) {
		// Checked before the table lookup because blingData has no White key; without this branch
		// the lookup would throw KeyNotFoundException.
		if (colorType == Bling.ColorType.White) {
			// Pure white on every channel, unlike ColorType.White in data, which is 237/255 (about
			// 0.929) on each channel.
			return new Color (1f, 1f, 1f);
		}
		
		// Any other Bling value must be one of the eight keys in blingData, or the lookup throws.
		return blingData[colorType];
	}
	
	/// <summary>
	/// Forwards to the Bling ColorForType, so the White case and missing-key behaviour match it
	/// exactly.
	/// </summary>
	public static Color Color(this Bling.ColorType colorType) {
		return ColorForType(colorType);
	}
}
