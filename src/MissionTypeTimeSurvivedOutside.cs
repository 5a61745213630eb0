// skeleton: finished by the Missions work
public class MissionTypeTimeSurvivedOutside : MissionType
{
}
