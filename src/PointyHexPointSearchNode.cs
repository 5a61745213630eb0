using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;
using UnityEngine;

/// <summary>
/// Search node for routes along the homebase edge: it steps only to neighbouring cells that are
/// edge cells of the base.
/// </summary>
public class PointyHexPointSearchNode : SearchNode<PointyHexPointSearchNode>
{
	public readonly PointyHexPoint point;
	readonly PointyHexPointSearchNodeController controller;

	public PointyHexPointSearchNode(PointyHexPoint point, PointyHexPointSearchNodeController controller)
	{
		this.point = point;
		this.controller = controller;
	}

	public override Vector2 coordinate
	{
		get { return point.Center(); }
	}

	public override IEnumerable<PointyHexPointSearchNode> neighbors
	{
		get { return point.GetNeighbors().Where(controller.IsBaseEdge).Select(controller.CreateNode); }
	}
}
