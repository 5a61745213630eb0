/*
 * Checked on each onKillsInsideUpdate event; passes once the player's killsInside count this round
 * reaches variance.
 */
using System;

public class MissionTypeKillsInside : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onKillsInsideUpdate;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.killsInside >= variance;
	}
}
