/*
 * Finds a path between two hex points for a given homebase. FindPath reuses one static controller:
 * it sets the homebase, empties the node cache and builds start and end nodes through CreateNode.
 * It then runs the bidirectional search and maps the resulting nodes back to points.
 */
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;

public class PointyHexPointMapSearchNodeController
{
	private Homebase homebase;
	private LookupTable<PointyHexPoint, PointyHexPointMapSearchNode> nodeLookup;


	public PointyHexPointMapSearchNodeController() : this(null)
	{
	}

	public PointyHexPointMapSearchNodeController(Homebase homebase)
	{
		this.homebase = homebase;
		this.nodeLookup = new LookupTable<PointyHexPoint, PointyHexPointMapSearchNode>();
	}

	/// <summary>
	/// Starts with a null homebase, so IsBase only works once FindPath has set one.
	/// </summary>
	static PointyHexPointMapSearchNodeController controller = new PointyHexPointMapSearchNodeController();
	public bool IsBase(PointyHexPoint point)
	{
		return homebase.Contains(point);
	}

	public PointyHexPointMapSearchNode CreateNode(PointyHexPoint point)
	{
		var node = nodeLookup.Lookup(point);
		if (node == null)
		{
			node = new PointyHexPointMapSearchNode(point, this);
			nodeLookup.AddKeyValuePair(point, node);
		}

		return node;
	}

	public static IEnumerable<PointyHexPoint> FindPath(Homebase homebase, PointyHexPoint startPoint, PointyHexPoint endPoint)
	{
		controller.homebase = homebase;
		// Clearing drops nodes from the previous search, whose parents and cached estimates would
		// otherwise carry over.
		controller.nodeLookup.Clear();

		var startNode = controller.CreateNode(startPoint);
		var endNode = controller.CreateNode(endPoint);
		return SearchNodeAlgorithm<PointyHexPointMapSearchNode>.FindPath(startNode, endNode).Select(n => n.point);
	}

}
