/*
 * Holds a localized display string for each listed PlayerStatusType. The strings are fetched from
 * the I2 LocalizationManager once, when the static data dictionary initializes on first use of the
 * class. StringForType then returns the stored string without translating again.
 */
using System.Collections.Generic;
using I2.Loc;

public static class PlayerStatusConst {
	public static readonly Dictionary<PlayerStatusType, string> data = new Dictionary<PlayerStatusType, string>(){
		{ PlayerStatusType.Won, LocalizationManager.GetTranslation("playerstatus/Won") },
		{ PlayerStatusType.Dead_PlayerQuit, LocalizationManager.GetTranslation("playerstatus/Dead_PlayerQuit") },
		{ PlayerStatusType.Dead_UserTerminated, LocalizationManager.GetTranslation("playerstatus/Dead_UserTerminated") },
		{ PlayerStatusType.Dead_Background, LocalizationManager.GetTranslation("playerstatus/Dead_Background") },
		{ PlayerStatusType.Dead_EdgeHit, LocalizationManager.GetTranslation("playerstatus/Dead_EdgeHit") },
		{ PlayerStatusType.Dead_TrailHit, LocalizationManager.GetTranslation("playerstatus/Dead_TrailHit") },
		{ PlayerStatusType.Dead_HeadHit, LocalizationManager.GetTranslation("playerstatus/Dead_HeadHit") },
		{ PlayerStatusType.Dead_BaseGone, LocalizationManager.GetTranslation("playerstatus/Dead_BaseGone") },
	};
	
	/// <summary>
	/// Uses a plain indexer lookup, so a status missing from data throws KeyNotFoundException
	/// rather than returning an empty string.
	/// </summary>
	public static string StringForType(PlayerStatusType status) {
		return data[status];
	}
}
