/*
 * Checked on each onLeaderboardPlacementUpdate; passes for a place from 1 to variance, so variance
 * 3 accepts 1, 2 or 3, never 0.
 */
using System;

public class MissionTypeLeaderboardPlacement : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onLeaderboardPlacementUpdate;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return player.leaderboardPlace > 0 && player.leaderboardPlace <= variance;
	}
}
