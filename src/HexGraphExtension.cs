/*
 * Finds the cells a closed outline of pointy hex points encloses by flood-filling the outside of a
 * padded bounding box and yielding every cell the fill never reaches, outline included.
 * GameSettings.recursive picks a recursive depth-first fill or an iterative frontier sweep; both
 * visit a neighbour only while the lookup reports Undefine.
 */
using Gamelogic.Grids;
using System;
using System.Collections.Generic;
using UnityEngine;

public static class HexGraphExtension
{
    /// <summary>
    /// Working buffers for the iterative fill, shared by every call and cleared at the start and
    /// end of each fill.
    /// </summary>
    private static List<PointyHexPoint> pointsToRemove = new List<PointyHexPoint>();
    private static List<PointyHexPoint> pointsToAdd = new List<PointyHexPoint>();
    private static HashSet<PointyHexPoint> pointsToExam = new HashSet<PointyHexPoint>();

    private static void Clear()
    {
        pointsToRemove.Clear();
        pointsToAdd.Clear();
        pointsToExam.Clear();
    }

    /// <summary>
    /// Each round expands the whole frontier, and the newly assigned points become the next one.
    /// The loop ends only when a round assigns nothing, so assignNodeAction must stop the lookup
    /// returning Undefine.
    /// </summary>
    public static void SpawnHexGraphNodeState2(PointyHexPoint startPoint, Action<PointyHexPoint> assignNodeAction, Func<PointyHexPoint, GraphNodeState> pointLookupFunc)
    {
        Clear();
        pointsToExam.Add(startPoint);
        while (pointsToExam.Count > 0)
        {
            // Points are staged in the lists instead of changing pointsToExam here, because a
            // HashSet cannot be modified while it is enumerated.
            foreach (PointyHexPoint point in pointsToExam)
            {
                pointsToRemove.Add(point);
                foreach (PointyHexPoint neighborPoint in point.GetNeighbors())
                {
                    var state = pointLookupFunc(neighborPoint);
                    if (state == GraphNodeState.Undefine)
                    {
                        assignNodeAction(neighborPoint);
                        pointsToAdd.Add(neighborPoint);
                    }
                }
            }
            pointsToExam.UnionWith(pointsToAdd);
            pointsToAdd.Clear();

            // Removing after the union leaves only this round's new points as the next frontier.
            pointsToExam.ExceptWith(pointsToRemove);
            pointsToRemove.Clear();
        }
        Clear();
    }
    /// <summary>
    /// Depth-first version of the same fill; the starting point is never assigned, and each newly
    /// assigned neighbour adds one level of recursion.
    /// </summary>
    public static void SpawnHexGraphNodeState(PointyHexPoint startPoint, Action<PointyHexPoint> assignNodeAction, Func<PointyHexPoint, GraphNodeState> pointLookupFunc)
    {
        foreach (PointyHexPoint neighborPoint in startPoint.GetNeighbors())
        {
            var state = pointLookupFunc(neighborPoint);
            if (state == GraphNodeState.Undefine)
            {
                assignNodeAction(neighborPoint);
                SpawnHexGraphNodeState(neighborPoint, assignNodeAction, pointLookupFunc);
            }
        }
    }

    public static IEnumerable<PointyHexPoint> InsidePoints(this HashSet<PointyHexPoint> edgePoints)
    {
        // When IsNullOrEmpty holds for the set, the sequence is empty.
        if (edgePoints.IsNullOrEmpty()) yield break;

        //find boundary
        int minX = Int16.MaxValue;
        int maxX = Int16.MinValue;
        int minY = Int16.MaxValue;
        int maxY = Int16.MinValue;
        foreach (var point in edgePoints)
        {
            if (point.X < minX)
            {
                minX = point.X;
            }
            if (point.X > maxX)
            {
                maxX = point.X;
            }
            if (point.Y < minY)
            {
                minY = point.Y;
            }
            if (point.Y > maxY)
            {
                maxY = point.Y;
            }
        }
        // Padding by one cell on every side leaves a ring of non-outline cells for the fill to
        // travel. Outline X 2..4, Y 1..3 gives minPoint (1, 0), maxPoint (5, 4), width and height
        // 5.
        var maxPoint = new PointyHexPoint(maxX + 1, maxY + 1);
        var minPoint = new PointyHexPoint(minX - 1, minY - 1);
        var height = maxPoint.Y - minPoint.Y + 1;
        var width = maxPoint.X - minPoint.X + 1;
        GraphNodeState[,] cellStates = new GraphNodeState[height, width];
        foreach (var point in edgePoints)
        {
            cellStates[point.Y - minPoint.Y, point.X - minPoint.X] = GraphNodeState.Edge;
        }
        // This is maxPoint's slot; since the fill never assigns its start, it is marked Outside
        // here.
        cellStates[height - 1, width - 1] = GraphNodeState.Outside;
        if (GameSettings.recursive)
        {
            SpawnHexGraphNodeState(maxPoint, (outsidePoint) =>
            {
                int x = outsidePoint.X - minPoint.X;
                int y = outsidePoint.Y - minPoint.Y;
                cellStates[y, x] = GraphNodeState.Outside;
            }, (lookupPoint) =>
            {
                int x = lookupPoint.X - minPoint.X;
                int y = lookupPoint.Y - minPoint.Y;
                // Cells beyond the box report Outside, so the fill never reaches past the array.
                if (x < 0 || x >= width || y < 0 || y >= height)
                {
                    return GraphNodeState.Outside;
                }
                else
                {
                    return cellStates[y, x];
                }
            });
        }
        else
        {
            SpawnHexGraphNodeState2(maxPoint, (outsidePoint) =>
            {
                int x = outsidePoint.X - minPoint.X;
                int y = outsidePoint.Y - minPoint.Y;
                cellStates[y, x] = GraphNodeState.Outside;
            }, (lookupPoint) =>
            {
                int x = lookupPoint.X - minPoint.X;
                int y = lookupPoint.Y - minPoint.Y;
                if (x < 0 || x >= width || y < 0 || y >= height)
                {
                    return GraphNodeState.Outside;
                }
                else
                {
                    return cellStates[y, x];
                }
            });
        }
        // Rows are Y offsets and columns X offsets; adding minPoint back yields each cell not
        // marked Outside.
        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < width; j++)
            {
                if (cellStates[i, j] == GraphNodeState.Outside) { continue; }
                var point = new PointyHexPoint(j + minPoint.X, i + minPoint.Y);
                yield return point;
            }
        }
    }
}
