/// <summary>
/// Hooks through the player's SubscribeEnemyBlocksCaptured instead of a player event, and passes
/// once enemyBlocksCaptured reaches variance; Unsubscribe goes through the player's
/// UnsubscribeEnemyEvents.
/// </summary>
public class MissionTypeEnemyBlocksCaptured : MissionType
{
	public override void Subscribe(Mission mission, MainPlayerController player)
	{
		player.SubscribeEnemyBlocksCaptured(mission.OnEventCheck);
	}

	public override void Unsubscribe(Mission mission, MainPlayerController player)
	{
		player.UnsubscribeEnemyEvents();
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.enemyBlocksCaptured >= variance;
	}
}
