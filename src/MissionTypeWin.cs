// skeleton: finished by the Missions work
public class MissionTypeWin : MissionType
{
}
