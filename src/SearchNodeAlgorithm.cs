using System.Collections.Generic;
using System.Linq;
using Hexario.DataStructure;

/// <summary>
/// Provides the machinery of searching algorithm.
/// The Type parameter T should be the same type as the search node.
/// </summary>
public static class SearchNodeAlgorithm<T> where T : SearchNode<T>
{
    /// <summary>
    /// A heap for evaluating states in the order of heuristic estimation
    /// from the <start node, end node> pair, using a binary min heap algorithm.
    /// fOpen represents forward end and bOpen represents backword end.
    /// </summary>
    private static BinaryHeap<T> fOpen = new BinaryHeap<T>(new SearchNodeComparar<T>());
    /// <summary>
    /// These sets are static, so every search over the same node type shares them.
    /// </summary>
    private static BinaryHeap<T> bOpen = new BinaryHeap<T>(new SearchNodeComparar<T>());

    /// <summary>
    /// A set of states that have been evaluated.
    /// fClosed represents forward end and bClosed represents backward end.
    /// </summary>
    private static HashSet<T> fClosed = new HashSet<T>();
    private static HashSet<T> bClosed = new HashSet<T>();

    /// <summary>
    /// Resets the open and closed sets.
    /// It should be invoked before calling FindPath(), 
    /// otherwise the old data in these sets 
    /// might influence the new search path.
    /// </summary>
    private static void Clear()
    {
        fOpen.Clear();
        bOpen.Clear();
        fClosed.Clear();
        bClosed.Clear();
    }

    /// <summary>
    /// The main searching algorithm.
    /// </summary>
    /// <param name="startNode">The starting node</param>
    /// <param name="endNode">The ending node</param>
    /// <returns>all the nodes that are in the path</returns>
    public static IEnumerable<T> FindPath(T startNode, T endNode)
    {
        // an empty path is returned if no valid input is provided
        if (startNode == null || endNode == null)
            return new T[0];

        // initialize the end-state of the search in order to get
        // estimation values right in the following steps.
        startNode.destNode = endNode;
        // Each end estimates toward the other, so both heaps order nodes by distance to the
        // opposite end.
        endNode.destNode = startNode;

        // Clearing here discards anything a previous or aborted search left behind.
        Clear();

        // queues start and end state into OPEN set
        fOpen.Add(startNode);
        bOpen.Add(endNode);

        // initialize the path list.
        IEnumerable<T> path = new T[0];
        // iteration begins
        do
        {
            // extract the first available state from OPEN set (root in min heap), which has the best 
            // heuristic estimation.
            T fNode = fOpen.RemoveRoot();
            // Both searches advance one node per iteration.
            T bNode = bOpen.RemoveRoot();

            // checked if the node is the destination
            if (fNode == endNode)
            {
                // Returns the path from the forward tracing.
                path = fNode.Trace();
                // The forward search reached the end on its own, so the forward parents alone form
                // the whole path.
                break;
            }
            // checked if the node is the start node of the other end.
            if (bNode == startNode)
            {
                // Returns the path from the backward tracing.
                path = bNode.Trace(false);
                break;
            }

            // enqueues all neighbors of the current state, order by 
            // heuristic estimation
            foreach (T nbr in fNode.neighbors.Except(fClosed).Except(fOpen))
            {
                // the end destination might be different from the end param in the second 
                // and subsequent iteration, so we need to update it manually.
                nbr.destNode = bNode;
                // the statement tells which node is the parent node.
                nbr.fParent = fNode;
                // delegates to the BinaryHeap<T> instance fOpen for
                // further queuing and sorting, based on the return 
                // value of Compare() between two elements in the collection.
                fOpen.Add(nbr);
            }

            // added neighbors at the other end
            foreach (T nbr in bNode.neighbors.Except(bClosed).Except(bOpen))
            {
                // the end destination might be different from the end param in the second 
                // and subsequent iteration, so we need to update it manually too.
                nbr.destNode = fNode;
                // the statement tells which node is the parent node.
                nbr.bParent = bNode;
                // queue the neighbors into the open set at the other 
                // end, just like the piece of code above. 
                bOpen.Add(nbr);
            }

            // current state is fully handled
            // we add it to the closed set.
            fClosed.Add(fNode);
            // Both nodes are closed before the meeting test, so a node can also match itself in
            // the other set.
            bClosed.Add(bNode);

            // Checks if either search has hit a node in the closed set of the other search by checking whether the HashSets contain the current node.
            bool fNodeClosedBackward = bClosed.Contains(fNode);
            bool bNodeClosedForward = fClosed.Contains(bNode);
            if (fNodeClosedBackward || bNodeClosedForward)
            {
                // The node was already closed by the backward search, so its bParent continues the
                // route. The node is traced once, on the forward side.
                if (fNodeClosedBackward) bNode = fNode.bParent;
                else
                {
                    // Symmetric to the branch above: the forward parent of the backward node
                    // continues the route.
                    fNode = bNode.fParent;
                }

                // traces the forward and backward pathes and combines them
                // into one single list.
                path = fNode.Trace().Concat(bNode.Trace(false)).ToArray();
                break;
            }
            // we've reached the end if either OPEN set is empty.
        } while (fOpen.Count > 0 && bOpen.Count > 0);

        // Emptying the sets afterwards keeps the static collections from holding on to this
        // search's nodes.
        Clear();

        // return the path, which might be empty.
        return path;
    }
}
