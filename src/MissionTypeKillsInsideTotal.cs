// skeleton: finished by the Missions work
public class MissionTypeKillsInsideTotal : MissionType
{
}
