using System;

/// <summary>
/// Saved progress of one mission, stored under its own key (Mission.userModelKey). A set keeps
/// its own record of the same kind (MissionSet.userModelKey) for claimed, the end of its wait and
/// whether its missions were told it is ready.
/// </summary>
public class MissionUserModel : Model<MissionUserModel>
{
	public const string kModelKey = "MissionUserModel";

	public bool completed;
	public int startingIntValue;
	public double startingFloatValue;

	public bool claimed;
	public DateTime? readyAt;
	public bool didNotifyReady;
}
