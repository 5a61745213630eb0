// skeleton: finished by the Missions work
public class MissionTypeKillsOutside : MissionType
{
}
