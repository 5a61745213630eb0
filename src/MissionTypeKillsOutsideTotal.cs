/*
 * Counts across games: each onKillsOutsideUpdate adds one to the mission's saved record, which is
 * then checked against variance.
 */
using System;

public class MissionTypeKillsOutsideTotal : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onKillsOutsideUpdate;
	}

	protected override Action<MainPlayerController> Handler(Mission mission)
	{
		return CountingHandler(mission);
	}
}
