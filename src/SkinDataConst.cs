/*
 * Holds two static tables that are built when the class is first used. data lists the skins,
 * giving each one a name, a category and a flag that is false for every entry. convertedNames maps
 * older skin names to the current names in data.
 */
using UnityEngine;
using System.Collections.Generic;

public static class SkinDataConst
{
    /// <summary>
    /// Array order is not numeric order: skin_068 sits with the symbols right after skin_023, and
    /// skins 069 to 071 come last. The first entry uses SpriteManager.DEFAULT_SKIN_NAME with the
    /// Default category, and every other name follows the pattern skin_ plus three digits, a group
    /// and a label. readonly fixes only the array reference, so individual entries can still be
    /// replaced at run time.
    /// </summary>
    public readonly static SkinData[] data = new SkinData[]{
        new SkinData(SpriteManager.DEFAULT_SKIN_NAME,                SkinCategoryType.Default,  false),
        new SkinData("skin_001_emoji_angry",                         SkinCategoryType.Emoji,    false),
        new SkinData("skin_002_emoji_cry",                           SkinCategoryType.Emoji,    false),
        new SkinData("skin_003_emoji_happy",                         SkinCategoryType.Emoji,    false),
        new SkinData("skin_004_emoji_party",                         SkinCategoryType.Emoji,    false),
        new SkinData("skin_005_emoji_sad",                           SkinCategoryType.Emoji,    false),
        new SkinData("skin_006_emoji_shy",                           SkinCategoryType.Emoji,    false),
        new SkinData("skin_007_emoji_surprise1",                     SkinCategoryType.Emoji,    false),
        new SkinData("skin_008_emoji_surprise2",                     SkinCategoryType.Emoji,    false),
        new SkinData("skin_009_emoji_smiley",                        SkinCategoryType.Emoji,    false),        
        new SkinData("skin_010_animal_cow",                          SkinCategoryType.Animals,  false),
        new SkinData("skin_011_animal_frog",                         SkinCategoryType.Animals,  false),
        new SkinData("skin_012_animal_lion",                         SkinCategoryType.Animals,  false),
        new SkinData("skin_013_animal_panda",                        SkinCategoryType.Animals,  false),
        new SkinData("skin_014_animal_toucan",                       SkinCategoryType.Animals,  false),
        new SkinData("skin_015_symbol_yinyang",                      SkinCategoryType.Symbols,  false),
        new SkinData("skin_016_symbol_earth",                        SkinCategoryType.Symbols,  false),
        new SkinData("skin_017_symbol_hacker",                       SkinCategoryType.Symbols,  false),
        new SkinData("skin_018_sports_soccer",                       SkinCategoryType.Sports,   false),
        new SkinData("skin_019_sports_gi",                           SkinCategoryType.Sports,   false),
        new SkinData("skin_020_sports_basketball",                   SkinCategoryType.Sports,   false),
        new SkinData("skin_021_symbol_peace",                        SkinCategoryType.Symbols,  false),
        new SkinData("skin_022_symbol_republican",                   SkinCategoryType.Symbols,  false),
        new SkinData("skin_023_symbol_democrat",                     SkinCategoryType.Symbols,  false),
        new SkinData("skin_068_symbol_illuminati",                   SkinCategoryType.Symbols,  false),

        new SkinData("skin_024_satire_obama",                        SkinCategoryType.Satire,   false),
        new SkinData("skin_025_satire_trump",                        SkinCategoryType.Satire,   false),
        new SkinData("skin_026_satire_hillary",                      SkinCategoryType.Satire,   false),

        new SkinData("skin_027_meme_doge1",                          SkinCategoryType.Memes,    false),

        new SkinData("skin_028_flag_unitedstates",                   SkinCategoryType.Flags,    false),
        new SkinData("skin_029_flag_brazil",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_030_flag_argentina",                      SkinCategoryType.Flags,    false),
        new SkinData("skin_031_flag_mexico",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_032_flag_russia",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_033_flag_philippines",                    SkinCategoryType.Flags,    false),
        new SkinData("skin_034_flag_canada",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_035_flag_china",                          SkinCategoryType.Flags,    false),
        new SkinData("skin_036_flag_belgium",                        SkinCategoryType.Flags,    false),
        new SkinData("skin_037_flag_bulgaria",                       SkinCategoryType.Flags,    false),
        new SkinData("skin_038_flag_chile",                          SkinCategoryType.Flags,    false),
        new SkinData("skin_039_flag_colombia",                       SkinCategoryType.Flags,    false),
        new SkinData("skin_040_flag_croatia",                        SkinCategoryType.Flags,    false),
        new SkinData("skin_041_flag_dominicanrepublic",              SkinCategoryType.Flags,    false),
        new SkinData("skin_042_flag_germany",                        SkinCategoryType.Flags,    false),
        new SkinData("skin_043_flag_greece",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_044_flag_guatemala",                      SkinCategoryType.Flags,    false),
        new SkinData("skin_045_flag_kosovo",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_046_flag_newzealand",                     SkinCategoryType.Flags,    false),
        new SkinData("skin_047_flag_panama",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_048_flag_peru",                           SkinCategoryType.Flags,    false),
        new SkinData("skin_049_flag_portugal",                       SkinCategoryType.Flags,    false),
        new SkinData("skin_050_flag_romania",                        SkinCategoryType.Flags,    false),
        new SkinData("skin_051_flag_serbia",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_052_flag_spain",                          SkinCategoryType.Flags,    false),
        new SkinData("skin_053_flag_venezuela",                      SkinCategoryType.Flags,    false),
        new SkinData("skin_054_flag_vietnam",                        SkinCategoryType.Flags,    false),
        new SkinData("skin_055_flag_poland",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_056_flag_malaysia",                       SkinCategoryType.Flags,    false),
        new SkinData("skin_057_flag_albania",                        SkinCategoryType.Flags,    false),
        new SkinData("skin_058_flag_pakistan",                       SkinCategoryType.Flags,    false),
        new SkinData("skin_059_flag_india",                          SkinCategoryType.Flags,    false),
        new SkinData("skin_060_flag_turkey",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_061_flag_netherlands",                    SkinCategoryType.Flags,    false),
        new SkinData("skin_062_flag_israel",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_063_flag_japan",                          SkinCategoryType.Flags,    false),
        new SkinData("skin_064_flag_ukraine",                        SkinCategoryType.Flags,    false),
        new SkinData("skin_065_flag_thailand",                       SkinCategoryType.Flags,    false),
        new SkinData("skin_066_flag_united_kingdom",                 SkinCategoryType.Flags,    false),
        new SkinData("skin_067_flag_south_korea",                    SkinCategoryType.Flags,    false),
        new SkinData("skin_069_flag_sweden",                         SkinCategoryType.Flags,    false),
        new SkinData("skin_070_flag_switzerland",                    SkinCategoryType.Flags,    false),
        new SkinData("skin_071_flag_finland",                        SkinCategoryType.Flags,    false),
    };

    /// <summary>
    /// Keys are older names in several styles: plain words, skin.NN and names with a 03_ prefix.
    /// Each value is a name found in data. "default" maps to the default skin name, and the other
    /// values run from skin_001 to skin_054; for example, "skin.01" converts to
    /// skin_028_flag_unitedstates and "Brazil" to skin_029_flag_brazil. No skin from 055 to 071 has
    /// an older name. Current skin_ names are not keys, so looking one up finds nothing. Keys must
    /// stay unique, because a duplicate in this initializer throws when the class is initialized.
    /// </summary>
    public readonly static Dictionary<string, string> convertedNames = new Dictionary<string, string>(){
       {"default",                                  SpriteManager.DEFAULT_SKIN_NAME},
       {"03_emoji_angry",                           "skin_001_emoji_angry"},
       {"03_emoji_cry",                             "skin_002_emoji_cry"},
       {"03_emoji_happy",                           "skin_003_emoji_happy"},
       {"03_emoji_party",                           "skin_004_emoji_party"},
       {"03_emoji_sad",                             "skin_005_emoji_sad"},
       {"03_emoji_shy",                             "skin_006_emoji_shy"},
       {"03_emoji_surprise",                        "skin_007_emoji_surprise1"},
       {"skin.13",                                  "skin_008_emoji_surprise2"},
       {"skin.14",                                  "skin_009_emoji_smiley"},
       {"03_animal_cow",                            "skin_010_animal_cow"},
       {"03_animal_frog",                           "skin_011_animal_frog"},
       {"03_animal_lion",                           "skin_012_animal_lion"},
       {"03_animal_panda",                          "skin_013_animal_panda"},
       {"03_animal_toucan",                         "skin_014_animal_toucan"},
       {"Yinyang",                                  "skin_015_symbol_yinyang"},
       {"03_earth",                                 "skin_016_symbol_earth"},
       {"03_hacker",                                "skin_017_symbol_hacker"},
       {"Soccer",                                   "skin_018_sports_soccer"},
       {"Gi",                                       "skin_019_sports_gi"},
       {"03_basketball",                            "skin_020_sports_basketball"},
       {"skin.12",                                  "skin_021_symbol_peace"},
       {"skin.07",                                  "skin_022_symbol_republican"},
       {"skin.08",                                  "skin_023_symbol_democrat"},
       {"skin.09",                                  "skin_024_satire_obama"},
       {"skin.10",                                  "skin_025_satire_trump"},
       {"skin.11",                                  "skin_026_satire_hillary"},
       {"skin.15",                                  "skin_027_meme_doge1"},
       {"skin.01",                                  "skin_028_flag_unitedstates"},
       {"Brazil",                                   "skin_029_flag_brazil"},
       {"Argentina",                                "skin_030_flag_argentina"},
       {"skin.02",                                  "skin_031_flag_mexico"},
       {"skin.03",                                  "skin_032_flag_russia"},
       {"skin.04",                                  "skin_033_flag_philippines"},
       {"skin.05",                                  "skin_034_flag_canada"},
       {"skin.06",                                  "skin_035_flag_china"},
       {"03_country_belgium",                       "skin_036_flag_belgium"},
       {"03_country_bulgaria",                      "skin_037_flag_bulgaria"},
       {"03_country_chile",                         "skin_038_flag_chile"},
       {"03_country_colombia",                      "skin_039_flag_colombia"},
       {"03_country_croatia",                       "skin_040_flag_croatia"},
       {"03_country_dominicanrepublic",             "skin_041_flag_dominicanrepublic"},
       {"03_country_germany",                       "skin_042_flag_germany"},
       {"03_country_greece",                        "skin_043_flag_greece"},
       {"03_country_guatemala",                     "skin_044_flag_guatemala"},
       {"03_country_kosovo",                        "skin_045_flag_kosovo"},
       {"03_country_newzealand",                    "skin_046_flag_newzealand"},
       {"03_country_panama",                        "skin_047_flag_panama"},
       {"03_country_peru",                          "skin_048_flag_peru"},
       {"03_country_portugal",                      "skin_049_flag_portugal"},
       {"03_country_romania",                       "skin_050_flag_romania"},
       {"03_country_serbia",                        "skin_051_flag_serbia"},
       {"03_country_spain",                         "skin_052_flag_spain"},
       {"03_country_venezuela",                     "skin_053_flag_venezuela"},
       {"03_country_vietnam",                       "skin_054_flag_vietnam"},
    };
}
