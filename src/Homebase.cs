using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;

/// <summary>
/// The cells a player owns. Edge cells are the base's cells with a neighbour outside it.
/// </summary>
public class Homebase : IEnumerable<PointyHexPoint>
{
	public Action<Homebase> onIncrease = (Homebase h) => { };

	public readonly HashSet<PointyHexPoint> cells = new HashSet<PointyHexPoint>();

	public bool Contains(PointyHexPoint point)
	{
		return cells.Contains(point);
	}

	public bool IsEdge(PointyHexPoint point)
	{
		return Contains(point) && point.GetNeighbors().Any(n => !Contains(n));
	}

	public IEnumerator<PointyHexPoint> GetEnumerator()
	{
		return cells.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
