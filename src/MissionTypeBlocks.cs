// skeleton: finished by the Missions work
public class MissionTypeBlocks : MissionType
{
}
