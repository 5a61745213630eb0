// skeleton: finished by the Missions work
/// <summary>
/// The kind of goal a mission tracks. MissionFactory.GetMissionType creates the subclass named
/// "MissionType" + the Types member by reflection.
/// </summary>
public abstract class MissionType
{
	public enum Types
	{
		MapPercent,
		Blocks,
		BlocksCaptured,
		EnemyBlocksCaptured,
		Kills,
		KillsOutside,
		KillsInside,
		KillsOutsideTotal,
		KillsInsideTotal,
		KillsWithinTime,
		KillsByOccupation,
		Score,
		TimeSurvivedOutside,
		PowerupsAcquired,
		LeaderboardPlacement,
		Win,
		TotalScore,
		TotalBlocks,
		TotalKills,
		TotalPlayTime,
		TotalGamesCompleted
	}

	public virtual void Subscribe(Mission mission, MainPlayerController player)
	{
	}

	public virtual void Unsubscribe(Mission mission, MainPlayerController player)
	{
	}

	public virtual void OnMissionSetReady(MissionSet missionSet, Mission mission)
	{
	}

	public virtual bool OnEventCheck(int variance, MainPlayerController player)
	{
		return false;
	}

	public virtual bool OnEventCheck(int variance, int value)
	{
		return false;
	}

	public virtual bool OnEventCheck(int variance, double value)
	{
		return false;
	}

	public virtual bool OnEventCheck(int variance, int value, int startingValue)
	{
		return false;
	}

	public virtual bool OnEventCheck(int variance, double value, double startingValue)
	{
		return false;
	}
}
