using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;

/// <summary>
/// The extreme points of a set of cells: the points with the lowest and highest X and Y. They are
/// computed by ProcessPoints, and the set must not be empty.
/// </summary>
public class PointyHexPointBoundingBox
{
	readonly IEnumerable<PointyHexPoint> points;

	public PointyHexPoint minX { get; private set; }
	public PointyHexPoint maxX { get; private set; }
	public PointyHexPoint minY { get; private set; }
	public PointyHexPoint maxY { get; private set; }

	public PointyHexPointBoundingBox(IEnumerable<PointyHexPoint> points)
	{
		this.points = points;
	}

	public void ProcessPoints()
	{
		minX = points.OrderBy(p => p.X).First();
		maxX = points.OrderByDescending(p => p.X).First();
		minY = points.OrderBy(p => p.Y).First();
		maxY = points.OrderByDescending(p => p.Y).First();
	}
}
