/*
 * Counts across games: each onKillsInsideUpdate adds one to the mission's saved record, which is
 * then checked against variance.
 */
using System;

public class MissionTypeKillsInsideTotal : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onKillsInsideUpdate;
	}

	protected override Action<MainPlayerController> Handler(Mission mission)
	{
		return CountingHandler(mission);
	}
}
