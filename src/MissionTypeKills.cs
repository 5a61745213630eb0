// skeleton: finished by the Missions work
public class MissionTypeKills : MissionType
{
}
