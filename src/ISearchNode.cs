using UnityEngine;

/// <summary>
/// A node that a heuristic can measure: its position in the plane.
/// </summary>
public interface ISearchNode
{
	Vector2 coordinate { get; }
}
