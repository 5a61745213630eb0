/*
 * Listens to onWin, and the check passes whatever variance is, so the win itself completes it.
 */
using System;

public class MissionTypeWin : MissionType
{
	protected override ref Action<MainPlayerController> PlayerEvent(MainPlayerController player)
	{
		return ref player.onWin;
	}

	public override bool OnEventCheck(int variance, MainPlayerController player)
	{
		return true;
	}
}
