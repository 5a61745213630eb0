// skeleton: finished by the Missions work
public class MissionTypeKillsByOccupation : MissionType
{
}
