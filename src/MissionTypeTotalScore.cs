// skeleton: finished by the Missions work
public class MissionTypeTotalScore : MissionType
{
}
