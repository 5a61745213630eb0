// skeleton: finished by the Missions work
public class MissionTypeBlocksCaptured : MissionType
{
}
