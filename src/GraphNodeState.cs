/// <summary>
/// Undefine, the default, is an unvisited cell of HexGraphExtension's array. HexGraph creates its
/// non-edge nodes Inside and spreads the outside fill into Unset ones, so the two are one value:
/// what the fill does not reach stays Inside.
/// </summary>
public enum GraphNodeState
{
	Undefine = 0,
	Unset,
	Outside,
	Edge,
	Inside = Unset,
}
