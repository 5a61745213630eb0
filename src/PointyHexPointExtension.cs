using Gamelogic.Grids;
using UnityEngine;

public static class PointyHexPointExtension
{
	public static PointyHexPointHolder ToHolder(this PointyHexPoint point)
	{
		return new PointyHexPointHolder(point);
	}

	/// <summary>
	/// Centre of the cell in the pointy-hex axial layout, with neighbouring centres one unit apart.
	/// </summary>
	public static Vector2 Center(this PointyHexPoint point)
	{
		return new Vector2(point.X + point.Y * 0.5f, point.Y * 0.8660254f);
	}
}
