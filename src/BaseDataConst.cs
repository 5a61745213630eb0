/// <summary>
/// Holds the fixed table of BaseData entries, each built from a sprite name, a BaseCategoryType, an
/// integer and a flag. The first entry uses SpriteManager.DEFAULT_BASE_NAME. The other 77 use names
/// of the form base_NNN_..., and each prefix from 001 to 077 appears exactly once, though array
/// order does not follow that numbering. The integer argument never decreases from one entry to the
/// next, running from 100 up to 150000. The flag is false for every entry up to base_042 and true
/// for every entry from base_068 on. Default and Patterns categories are mixed within the same
/// integer groups, for example at 1000.
/// </summary>
public static class BaseDataConst {

	/// <summary>
	/// readonly only stops the field from being pointed at a new array; elements can still be
	/// replaced through data[i]. Array position is the only ordering in the table. An entry
	/// inserted with a smaller integer after a larger one would break the non-decreasing run that
	/// the list now keeps. The same holds for a false flag placed after base_068.
	/// </summary>
	public static readonly BaseData[] data = new BaseData[] {		
		new BaseData(SpriteManager.DEFAULT_BASE_NAME, BaseCategoryType.Default, 100, false),
		// Default
		
		new BaseData("base_048_pattern_black_lines_across", BaseCategoryType.Default, 500, false),
		new BaseData("base_049_pattern_black_lines_vertical", BaseCategoryType.Default, 500, false),
		
		new BaseData ("base_001_pattern_dots_circle", BaseCategoryType.Default, 500, false),
		new BaseData ("base_002_pattern_halftone_seamless", BaseCategoryType.Default, 500, false),
		new BaseData ("base_003_pattern_simple_star", BaseCategoryType.Default, 500, false),
		new BaseData ("base_004_pattern_starline", BaseCategoryType.Default, 500, false),
		new BaseData ("base_005_pattern_minimal_zigzag", BaseCategoryType.Default, 500, false),
		new BaseData ("base_031_pattern_blue_circle", BaseCategoryType.Default, 500, false),
		new BaseData ("base_032_object_orange_eyeball", BaseCategoryType.Default, 500, false),
		new BaseData ("base_033_pattern_blue_squares", BaseCategoryType.Default, 500, false),
		
		new BaseData ("base_006_pattern_crumpled_paper", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_007_pattern_polka_dots", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_008_pattern_stripes_1", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_009_pattern_stripes_2", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_010_pattern_stripes_3", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_011_pattern_blue_background", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_012_pattern_blue_chevron", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_013_pattern_blue_waves", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_014_pattern_circular_dots", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_015_pattern_pink_dot", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_016_pattern_square_dots", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_017_pattern_black_whirlpool", BaseCategoryType.Patterns, 1000, false),
		new BaseData ("base_043_pattern_blue_circles", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_045_pattern_bauhaus", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_046_pattern_jp_half_circles", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_050_pattern_sunburst", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_051_pattern_starburst", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_034_pattern_geometric_blues", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_035_pattern_grass", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_036_pattern_little_squares", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_037_object_heart", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_038_object_skull_orange", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_039_object_mustache_hat", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_040_object_mustache_1", BaseCategoryType.Default, 1000, false),
		new BaseData ("base_041_object_mustache_2", BaseCategoryType.Default, 1000, false),		

		new BaseData ("base_044_pattern_blue_dots", BaseCategoryType.Patterns, 2500, false),
		new BaseData ("base_047_object_gingerbread_man", BaseCategoryType.Patterns, 2500, false),
		new BaseData ("base_018_object_gold_crown", BaseCategoryType.Patterns, 2500, false),
		new BaseData ("base_019_animal_cow_face", BaseCategoryType.Patterns, 2500, false),
		new BaseData ("base_020_animal_goat_face", BaseCategoryType.Patterns, 2500, false),
		new BaseData ("base_021_animal_chicken_face", BaseCategoryType.Patterns, 2500, false),
		new BaseData ("base_022_animal_pig_face", BaseCategoryType.Patterns, 2500, false),
		new BaseData ("base_023_pattern_teal_mosaic", BaseCategoryType.Patterns, 2500, false),
		new BaseData ("base_024_pattern_decorative_circle", BaseCategoryType.Patterns, 2500, false),
		new BaseData ("base_025_pattern_neon_circle", BaseCategoryType.Patterns, 2500, false),
		
		new BaseData ("base_026_animal_lion_1", BaseCategoryType.Patterns, 5000, false),
		new BaseData ("base_027_animal_elephant_1", BaseCategoryType.Patterns, 5000, false),
		new BaseData ("base_028_animal_pig_1", BaseCategoryType.Patterns, 5000, false),
		new BaseData ("base_029_animal_cat_1", BaseCategoryType.Patterns, 5000, false),
		new BaseData ("base_030_animal_dog_1", BaseCategoryType.Patterns, 5000, false),
		new BaseData ("base_042_object_poo", BaseCategoryType.Patterns, 10000, false),

		new BaseData ("base_068_object_fist", BaseCategoryType.Patterns, 10000, true),
		new BaseData ("base_069_object_thumbs_up", BaseCategoryType.Patterns, 10000, true),
		new BaseData ("base_070_object_thumbs_down", BaseCategoryType.Patterns, 10000, true),
		new BaseData ("base_071_object_peace", BaseCategoryType.Patterns, 10000, true),
		new BaseData ("base_076_object_hashtag", BaseCategoryType.Patterns, 10000, true),
		new BaseData ("base_072_object_soccer_ball", BaseCategoryType.Patterns, 25000, true),
		new BaseData ("base_073_object_basketball", BaseCategoryType.Patterns, 25000, true),
		new BaseData ("base_074_object_football", BaseCategoryType.Patterns, 25000, true),
		new BaseData ("base_075_object_baseball", BaseCategoryType.Patterns, 25000, true),
		
		new BaseData ("base_052_flag_us", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_053_flag_brazil", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_054_flag_poland", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_055_flag_russia", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_056_flag_turkey", BaseCategoryType.Patterns, 50000, true),		
		new BaseData ("base_057_flag_france", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_058_flag_germany", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_059_flag_japan", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_060_flag_philippines", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_061_flag_canada", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_062_flag_uk", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_063_flag_mexico", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_064_flag_kr", BaseCategoryType.Patterns, 50000, true),
		new BaseData ("base_065_flag_lgbt", BaseCategoryType.Patterns, 50000, true),
		
		new BaseData ("base_066_object_gold_trophy", BaseCategoryType.Patterns, 100000, true),
		new BaseData ("base_067_object_gold_medal", BaseCategoryType.Patterns, 100000, true),

		new BaseData("base_077_object_numberone", BaseCategoryType.Patterns, 150000, true),
	};
}
