// skeleton: finished by the Missions work
public class MissionTypeKillsInside : MissionType
{
}
