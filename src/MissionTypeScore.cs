/*
 * Checked on each onScoreUpdate event; passes once the player's score reaches variance.
 */
using System;

public class MissionTypeScore : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onScoreUpdate;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.score >= variance;
	}
}
