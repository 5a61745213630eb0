/// <summary>
/// Rewarded video occasions; GameManager grants the reward of the last shown.
/// </summary>
public enum AdVideoEventType
{
	Default,
	StartBigger,
	DailyTime,
	DailyDouble,
	EndDouble,
	MissionDouble,
	EndContinue,
	BoxExpedite,
	BoxReopen,
	MissionExpedite,
	FreeGems,
}
