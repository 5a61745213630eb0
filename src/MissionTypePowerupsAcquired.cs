/*
 * Checked on each onPillAcquired event; passes once the player's powerupsAcquired count reaches
 * variance.
 */
using System;

public class MissionTypePowerupsAcquired : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onPillAcquired;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.powerupsAcquired >= variance;
	}
}
