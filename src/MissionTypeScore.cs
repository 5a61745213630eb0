// skeleton: finished by the Missions work
public class MissionTypeScore : MissionType
{
}
