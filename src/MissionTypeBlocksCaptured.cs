/*
 * Checked on each onBlocksCaptured event; passes once the player's blocksCaptured count for this
 * round reaches variance.
 */
using System;

public class MissionTypeBlocksCaptured : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onBlocksCaptured;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.blocksCaptured >= variance;
	}
}
