/// <summary>
/// Picks HeuristicFactory's estimate; Euclidean gives the straight-line distance.
/// </summary>
public enum HeuristicType
{
	Euclidean,
}
