// skeleton: finished by the Missions work
public class MissionTypeKillsOutsideTotal : MissionType
{
}
