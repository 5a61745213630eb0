// skeleton: finished by the Missions work
public class MissionTypeEnemyBlocksCaptured : MissionType
{
}
