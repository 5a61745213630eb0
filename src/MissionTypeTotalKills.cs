// skeleton: finished by the Missions work
public class MissionTypeTotalKills : MissionType
{
}
