/// <summary>
/// Hooks through the player's SubscribeKillsByOccupation instead of a player event, and passes once
/// killsByOccupation reaches variance; Unsubscribe goes through the player's
/// UnsubscribeEnemyEvents.
/// </summary>
public class MissionTypeKillsByOccupation : MissionType
{
	public override void Subscribe(Mission mission, MainPlayerController player)
	{
		player.SubscribeKillsByOccupation(mission.OnEventCheck);
	}

	public override void Unsubscribe(Mission mission, MainPlayerController player)
	{
		player.UnsubscribeEnemyEvents();
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.killsByOccupation >= variance;
	}
}
