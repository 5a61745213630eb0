/*
 * Checked on each onHomebaseIncrease event; passes once the player's homebase holds at least
 * variance blocks.
 */
using System;

public class MissionTypeBlocks : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onHomebaseIncrease;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.blocks >= variance;
	}
}
