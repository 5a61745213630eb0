// skeleton: finished by the Missions work
public class MissionTypeTotalGamesCompleted : MissionType
{
}
