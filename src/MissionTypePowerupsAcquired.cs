// skeleton: finished by the Missions work
public class MissionTypePowerupsAcquired : MissionType
{
}
