// skeleton: finished by the Missions work
public class MissionTypeTotalPlayTime : MissionType
{
}
