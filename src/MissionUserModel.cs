// skeleton: finished by the Missions work
/// <summary>
/// Saved progress of one mission, stored under its own key (Mission.userModelKey).
/// </summary>
public class MissionUserModel : Model<MissionUserModel>
{
	public const string kModelKey = "MissionUserModel";

	public bool completed;
	public int startingIntValue;
	public double startingFloatValue;
}
