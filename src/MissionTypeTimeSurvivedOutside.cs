/*
 * Checked on each onOutsideUpdate event; passes once the player's timeOutside reaches variance,
 * compared as it stands.
 */
using System;

public class MissionTypeTimeSurvivedOutside : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onOutsideUpdate;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.timeOutside >= variance;
	}
}
