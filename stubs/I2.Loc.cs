// Stand-in for I2 Localization (I2.Loc): GetTranslation reads the English terms file
// Resources/Terms.json next to the running assembly, a flat JSON object { "term": "text" }.
// An unknown term returns the term itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace I2.Loc
{
	public static class LocalizationManager
	{
		static Dictionary<string, string> terms;

		public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthForRTL = 0, bool ignoreRTLnumbers = true, bool applyParameters = false, GameObject localParametersRoot = null, string overrideLanguage = null)
		{
			if (terms == null)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Terms.json");
				terms = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
			}
			return Term != null && terms.TryGetValue(Term, out string text) ? text : Term;
		}
	}
}
