/*
 * Finds the cells enclosed by a set of edge cells on a pointy hex grid. The constructor keeps the
 * edges and a bounding box grown by one cell each way. The first read of insidePoints builds a
 * node per box cell and spreads an Outside state from the box's max corner. It then drops the
 * reached cells and the edge cells, and caches the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Gamelogic.Grids;

public class HexGraph {
    public readonly HashSet<PointyHexPoint> edgePoints;
    readonly PointyHexPoint maxPoint;
    readonly PointyHexPoint minPoint;
    LookupTable<PointyHexPoint, HexGraphNode> lookupTable;
    IEnumerable<PointyHexPoint> _insidePoints;

    public HexGraph(IEnumerable<PointyHexPoint> points) : this(new HashSet<PointyHexPoint>(points)) { }

    public HexGraph(HashSet<PointyHexPoint> points) {
        // Null or empty input returns early, leaving edgePoints null and both corners at their
        // defaults.
        if (points.IsNullOrEmpty())
            return;

        edgePoints = points;


        //find min/max point from edge
        var edgePointBB = new PointyHexPointBoundingBox(points);
        edgePointBB.ProcessPoints();

        // Growing the box by one on every side keeps its corners off the edge set: edges spanning
        // X 0..4 and Y 0..3 give minPoint (-1,-1) and maxPoint (5,4).
        maxPoint = new PointyHexPoint(edgePointBB.maxX.X + 1, edgePointBB.maxY.Y + 1);
        minPoint = new PointyHexPoint(edgePointBB.minX.X - 1, edgePointBB.minY.Y - 1);
    }

    /// <summary>
    /// Depth-first spread: each neighbour found in the table and still Unset takes the start node's
    /// state, is passed to the action, then spreads further; a null lookup stops the spread there.
    /// </summary>
    void SpawnHexGraphNodeState(HexGraphNode startNode, Action<HexGraphNode> assignNodeAction) {
        foreach (var point in startNode.point.GetNeighbors()) {
            var node = lookupTable.Lookup(point);
            if (node == null)
                continue;
            if (node.state == GraphNodeState.Unset) {
                node.state = startNode.state;
                assignNodeAction(node);
                SpawnHexGraphNodeState(node, assignNodeAction);
            }
        }
    }

    IEnumerable<PointyHexPoint> CalculateInsidePoints() {
        if (edgePoints.IsNullOrEmpty())
            return new PointyHexPoint[0];

        lookupTable = new LookupTable<PointyHexPoint, HexGraphNode>();
        var startNode = new HexGraphNode(maxPoint, GraphNodeState.Outside);
        var outsideNodes = new HashSet<HexGraphNode>() { startNode };

        //create HexGraphNodes inside lookupTable capable of checking the state they need to be in
        for (var y = minPoint.Y; y <= maxPoint.Y; y++)
            for (var x = minPoint.X; x <= maxPoint.X; x++) {
                var lookupPoint = new PointyHexPoint(x, y);
                HexGraphNode node = null;

                if (edgePoints.Contains(lookupPoint))
                    node = new HexGraphNode(lookupPoint, GraphNodeState.Edge);
                else
                    node = new HexGraphNode(lookupPoint, GraphNodeState.Inside);

                lookupTable.AddKeyValuePair(lookupPoint, node);
            }


        SpawnHexGraphNodeState(
            startNode,
            g => outsideNodes.Add(g)
        );

        lookupTable.RemoveKeys(outsideNodes.Select(g => g.point));
        lookupTable.RemoveKeys(edgePoints);

        // Select reads lookupTable.Table at this point, so the getter can clear the field
        // afterward without detaching the returned sequence.
        return lookupTable.Table.Select(v => v.Value.point);
    }

    public IEnumerable<PointyHexPoint> insidePoints {
        get {
            // Computed once; an empty result is an array rather than null, so it is cached as
            // well.
            if (_insidePoints == null) {
                _insidePoints = CalculateInsidePoints();
                lookupTable = null;
            }

            return _insidePoints;
        }
    }

    public IEnumerable<PointyHexPoint> allPoints {
        get {
            foreach (var point in edgePoints)
                yield return point;
            foreach (var point in insidePoints)
                yield return point;
        }
    }

    public override string ToString() {
        return $"MaxPoint: {maxPoint}  MinPoint: {minPoint}\nInsidePoints: {insidePoints.ToString(",")}";
    }
}
