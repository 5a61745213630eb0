// Stand-in for Gamelogic Grids' PointyHexPoint: a hex cell in axial coordinates with value
// equality and its six neighbours.
using System;
using System.Collections.Generic;

namespace Gamelogic.Grids
{
	/// <summary>
	/// An axial hex coordinate compared by value, whose neighbours are the six cells one step away.
	/// </summary>
	public struct PointyHexPoint : IEquatable<PointyHexPoint>
	{
		public PointyHexPoint(int x, int y)
		{
			X = x;
			Y = y;
		}

		public int X { get; }

		public int Y { get; }

		public IEnumerable<PointyHexPoint> GetNeighbors()
		{
			return new[] {
				new PointyHexPoint(X + 1, Y), new PointyHexPoint(X - 1, Y), new PointyHexPoint(X, Y + 1),
				new PointyHexPoint(X, Y - 1), new PointyHexPoint(X + 1, Y - 1), new PointyHexPoint(X - 1, Y + 1),
			};
		}

		public bool Equals(PointyHexPoint other) { return X == other.X && Y == other.Y; }

		public override bool Equals(object other) { return other is PointyHexPoint p && Equals(p); }

		public override int GetHashCode() { return HashCode.Combine(X, Y); }

		public static bool operator ==(PointyHexPoint a, PointyHexPoint b) { return a.Equals(b); }

		public static bool operator !=(PointyHexPoint a, PointyHexPoint b) { return !a.Equals(b); }

		public override string ToString() { return "(" + X + ", " + Y + ")"; }
	}
}
