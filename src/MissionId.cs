/// <summary>
/// The three missions of a set; the numbers are the positions the mission buttons pass.
/// </summary>
public enum MissionId
{
	Id1,
	Id2,
	Id3,
}
