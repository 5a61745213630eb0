using Gamelogic.Grids;

/// <summary>
/// A cell of a HexGraph with the fill state it has reached.
/// </summary>
public class HexGraphNode
{
	public readonly PointyHexPoint point;
	public GraphNodeState state;

	public HexGraphNode(PointyHexPoint point, GraphNodeState state)
	{
		this.point = point;
		this.state = state;
	}
}
