/*
 * Checked on each onKillsOutsideUpdate event; passes once the player's killsOutside count this
 * round reaches variance.
 */
using System;

public class MissionTypeKillsOutside : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onKillsOutsideUpdate;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.killsOutside >= variance;
	}
}
