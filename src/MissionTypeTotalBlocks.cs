// skeleton: finished by the Missions work
public class MissionTypeTotalBlocks : MissionType
{
}
