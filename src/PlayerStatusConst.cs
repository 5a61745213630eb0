using System.Collections.Generic;
using I2.Loc;

/// <summary>
/// Translations are resolved once, when the class is first touched, so a later language change is
/// not reflected in these strings.
/// </summary>
public static class PlayerStatusConst {
	public static readonly Dictionary<PlayerStatusType, string> data = new Dictionary<PlayerStatusType, string>(){
		{ PlayerStatusType.Won, LocalizationManager.GetTranslation("playerstatus/Won", true, 0, true, false, null, null) },
		{ PlayerStatusType.Dead_PlayerQuit, LocalizationManager.GetTranslation("playerstatus/Dead_PlayerQuit", true, 0, true, false, null, null) },
		{ PlayerStatusType.Dead_UserTerminated, LocalizationManager.GetTranslation("playerstatus/Dead_UserTerminated", true, 0, true, false, null, null) },
		{ PlayerStatusType.Dead_Background, LocalizationManager.GetTranslation("playerstatus/Dead_Background", true, 0, true, false, null, null) },
		{ PlayerStatusType.Dead_EdgeHit, LocalizationManager.GetTranslation("playerstatus/Dead_EdgeHit", true, 0, true, false, null, null) },
		{ PlayerStatusType.Dead_TrailHit, LocalizationManager.GetTranslation("playerstatus/Dead_TrailHit", true, 0, true, false, null, null) },
		{ PlayerStatusType.Dead_HeadHit, LocalizationManager.GetTranslation("playerstatus/Dead_HeadHit", true, 0, true, false, null, null) },
		{ PlayerStatusType.Dead_BaseGone, LocalizationManager.GetTranslation("playerstatus/Dead_BaseGone", true, 0, true, false, null, null) },
	};
	
	/// <summary>
	/// Throws for any status without an entry.
	/// </summary>
	public static string StringForType(PlayerStatusType status) {
		return data[status];
	}
}
