/// <summary>
/// The variance is in minutes. Play time counts once a game has ended, so the check runs when the
/// round unsubscribes (game over), after the final GameManager.SaveStats.
/// </summary>
public class MissionTypeTotalPlayTime : MissionType
{
	public override void OnMissionSetReady(MissionSet missionSet, Mission mission)
	{
		mission.SaveStartingValue(stats.totalSeconds);
	}

	public override void Subscribe(Mission mission, MainPlayerController player)
	{
	}

	public override void Unsubscribe(Mission mission, MainPlayerController player)
	{
		if (player != null && !mission.completed)
			mission.OnEventCheckStartingValue(stats.totalSeconds);
	}

	public override bool OnEventCheck(int variance, double value, double startingValue)
	{
		return (value - startingValue) / 60 >= variance;
	}
}
