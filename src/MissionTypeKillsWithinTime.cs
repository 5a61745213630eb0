// skeleton: finished by the Missions work
public class MissionTypeKillsWithinTime : MissionType
{
}
