// skeleton: finished by the Missions work
public class MissionTypeMapPercent : MissionType
{
}
