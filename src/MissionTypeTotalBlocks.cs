using System;

/// <summary>
/// GameManager.SaveStats has just added this round's values when onScoreUpdate runs.
/// </summary>
public class MissionTypeTotalBlocks : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onScoreUpdate;
	}

	protected override int? total { get { return stats.totalBlocks; } }
}
