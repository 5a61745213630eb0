/*
 * Finds a path between two hex points for a given homebase, the same way as the map controller but
 * with IsBaseEdge in place of IsBase. Both static methods share one controller and repeat its
 * reset: set the homebase, empty the node cache, create start and end nodes, then run the
 * bidirectional search.
 */
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;

public class PointyHexPointSearchNodeController
{
	private Homebase homebase;
	private LookupTable<PointyHexPoint, PointyHexPointSearchNode> nodeLookup;


	public PointyHexPointSearchNodeController() : this(null)
	{
	}

	public PointyHexPointSearchNodeController(Homebase homebase)
	{
		this.homebase = homebase;
		this.nodeLookup = new LookupTable<PointyHexPoint, PointyHexPointSearchNode>();
	}

	static PointyHexPointSearchNodeController controller = new PointyHexPointSearchNodeController();
	public bool IsBaseEdge(PointyHexPoint point)
	{
		return homebase.IsEdge(point);
	}

	/// <summary>
	/// Caches one node per point, so later lookups of that point during a search return the same
	/// node object, together with its parent links.
	/// </summary>
	public PointyHexPointSearchNode CreateNode(PointyHexPoint point)
	{
		var node = nodeLookup.Lookup(point);
		if (node == null)
		{
			node = new PointyHexPointSearchNode(point, this);
			nodeLookup.AddKeyValuePair(point, node);
		}

		return node;
	}

	public static IEnumerable<PointyHexPoint> FindPath(Homebase homebase, PointyHexPoint startPoint, PointyHexPoint endPoint)
	{
		controller.homebase = homebase;
		controller.nodeLookup.Clear();
		var startNode = controller.CreateNode(startPoint);
		var endNode = controller.CreateNode(endPoint);
		return SearchNodeAlgorithm<PointyHexPointSearchNode>.FindPath(startNode, endNode).Select(n => n.point);
	}

	/// <summary>
	/// Runs the same search as FindPath, but converts each point on the path with ToHolder.
	/// </summary>
	public static IEnumerable<PointyHexPointHolder> FindPathHolder(Homebase homebase, PointyHexPoint startPoint, PointyHexPoint endPoint)
	{
		controller.homebase = homebase;
		controller.nodeLookup.Clear();
		var startNode = controller.CreateNode(startPoint);
		var endNode = controller.CreateNode(endPoint);
		return SearchNodeAlgorithm<PointyHexPointSearchNode>.FindPath(startNode, endNode).Select(n => n.point.ToHolder());
	}
}
