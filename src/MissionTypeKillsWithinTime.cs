/// <summary>
/// Hooks through SubscribeKillsWithinTime and passes once killsWithinTime reaches variance;
/// Unsubscribe's new mission.OnEventCheck delegate equals the added one, having the same target and
/// method.
/// </summary>
public class MissionTypeKillsWithinTime : MissionType
{
	public override void Subscribe(Mission mission, MainPlayerController player)
	{
		player.SubscribeKillsWithinTime(mission.OnEventCheck);
	}

	public override void Unsubscribe(Mission mission, MainPlayerController player)
	{
		player.UnsubscribeKillsWithinTime(mission.OnEventCheck);
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.killsWithinTime >= variance;
	}
}
