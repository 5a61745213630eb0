using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;
using UnityEngine;

/// <summary>
/// Search node for routes through the homebase: it steps to any neighbouring cell of the base.
/// </summary>
public class PointyHexPointMapSearchNode : SearchNode<PointyHexPointMapSearchNode>
{
	public readonly PointyHexPoint point;
	readonly PointyHexPointMapSearchNodeController controller;

	public PointyHexPointMapSearchNode(PointyHexPoint point, PointyHexPointMapSearchNodeController controller)
	{
		this.point = point;
		this.controller = controller;
	}

	public override Vector2 coordinate
	{
		get { return point.Center(); }
	}

	public override IEnumerable<PointyHexPointMapSearchNode> neighbors
	{
		get { return point.GetNeighbors().Where(controller.IsBase).Select(controller.CreateNode); }
	}
}
