/// <summary>
/// A game counts once it has ended, so the check runs when the round unsubscribes (game over),
/// after the final GameManager.SaveStats.
/// </summary>
public class MissionTypeTotalGamesCompleted : MissionType
{
	protected override int? total { get { return stats.totalGamesCompleted; } }

	public override void Subscribe(Mission mission, MainPlayerController player)
	{
	}

	public override void Unsubscribe(Mission mission, MainPlayerController player)
	{
		if (player != null && !mission.completed)
			mission.OnEventCheckStartingValue(total.Value);
	}
}
