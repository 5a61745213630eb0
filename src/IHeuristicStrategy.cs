/// <summary>
/// Estimates the distance between two search nodes; the result is never below zero.
/// </summary>
public interface IHeuristicStrategy
{
	float Distance(ISearchNode node1, ISearchNode node2);
}
