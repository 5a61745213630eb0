/// <summary>
/// Hands out the distance estimate that the search nodes use.
/// </summary>
public static class HeuristicFactory
{
	/// <summary>
	/// Straight-line distance between the two nodes' coordinates.
	/// </summary>
	class EuclideanHeuristic : IHeuristicStrategy
	{
		public float Distance(ISearchNode node1, ISearchNode node2)
		{
			float dx = node1.coordinate.x - node2.coordinate.x;
			float dy = node1.coordinate.y - node2.coordinate.y;
			return (float)System.Math.Sqrt(dx * dx + dy * dy);
		}
	}

	public static IHeuristicStrategy GetHeuristicStrategy(HeuristicType type)
	{
		switch (type)
		{
			case HeuristicType.Euclidean:
				return new EuclideanHeuristic();
			default:
				return null;
		}
	}
}
