using Gamelogic.Grids;

public static class PointyHexPointExtension
{
	public static PointyHexPointHolder ToHolder(this PointyHexPoint point)
	{
		return new PointyHexPointHolder(point);
	}
}
