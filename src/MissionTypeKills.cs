/*
 * Checked on each onKillsUpdate event; passes once the player's kills this round reach variance.
 */
using System;

public class MissionTypeKills : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onKillsUpdate;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.kills >= variance;
	}
}
