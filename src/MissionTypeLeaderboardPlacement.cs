// skeleton: finished by the Missions work
public class MissionTypeLeaderboardPlacement : MissionType
{
}
