using Gamelogic.Grids;
using UnityEngine;

public static class PointyHexPointExtension
{
	/// <summary>
	/// Distance between the centres of two neighbouring rows (sqrt(3)/2 of a cell's width).
	/// </summary>
	public const float rowHeight = 0.8660254f;

	public static PointyHexPointHolder ToHolder(this PointyHexPoint point)
	{
		return new PointyHexPointHolder(point);
	}

	/// <summary>
	/// Centre of the cell in the pointy-hex axial layout, with neighbouring centres one unit apart.
	/// </summary>
	public static Vector2 Center(this PointyHexPoint point)
	{
		return new Vector2(point.X + point.Y * 0.5f, point.Y * rowHeight);
	}
}
