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
        SearchNodeAlgorithm<T>.fOpen.Clear();
        SearchNodeAlgorithm<T>.bOpen.Clear();
        SearchNodeAlgorithm<T>.fClosed.Clear();
        SearchNodeAlgorithm<T>.bClosed.Clear();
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
        SearchNodeAlgorithm<T>.Clear();

        // queues start and end state into OPEN set
        SearchNodeAlgorithm<T>.fOpen.Add(startNode);
        SearchNodeAlgorithm<T>.bOpen.Add(endNode);

        // initialize the path list.
        IEnumerable<T> path = new T[0];
        // iteration begins
        do
        {
            // extract the first available state from OPEN set (root in min heap), which has the best 
            // heuristic estimation.
            T node = SearchNodeAlgorithm<T>.fOpen.RemoveRoot();
            // Both searches advance one node per iteration.
            T endNode2 = SearchNodeAlgorithm<T>.bOpen.RemoveRoot();

            // checked if the node is the destination
            if (node == endNode)
            {
                // Returns the path from the forward tracing.
                path = node.Trace();
                // The forward search reached the end on its own, so the forward parents alone form
                // the whole path.
                break;
            }
            // checked if the node is the start node of the other end.
            if (endNode2 == startNode)
            {
                // Returns the path from the backward tracing.
                path = endNode2.Trace(false);
                break;
            }

            // enqueues all neighbors of the current state, order by 
            // heuristic estimation
            foreach (T nbr in node.neighbors.Except(fClosed).Except(fOpen))
            {
                // the end destination might be different from the end param in the second 
                // and subsequent iteration, so we need to update it manually.
                nbr.destNode = endNode2;
                // the statement tells which node is the parent node.
                nbr.fParent = node;
                // delegates to the BinaryHeap<T> instance fOpen for
                // further queuing and sorting, based on the return 
                // value of Compare() between two elements in the collection.
                SearchNodeAlgorithm<T>.fOpen.Add(nbr);
            }

            // added neighbors at the other end
            foreach (T nbr in endNode2.neighbors.Except(bClosed).Except(bOpen))
            {
                // the end destination might be different from the end param in the second 
                // and subsequent iteration, so we need to update it manually too.
                nbr.destNode = node;
                // the statement tells which node is the parent node.
                nbr.bParent = endNode2;
                // queue the neighbors into the open set at the other 
                // end, just like the piece of code above. 
                SearchNodeAlgorithm<T>.bOpen.Add(nbr);
            }

            // current state is fully handled
            // we add it to the closed set.
            SearchNodeAlgorithm<T>.fClosed.Add(node);
            // Both nodes are closed before the meeting test, so a node can also match itself in
            // the other set.
            SearchNodeAlgorithm<T>.bClosed.Add(endNode2);

            // Checks if either search has hit a node in the closed set of the other search by checking whether the HashSets contain the current node.
            bool flag = SearchNodeAlgorithm<T>.bClosed.Contains(node);
            bool flag2 = SearchNodeAlgorithm<T>.fClosed.Contains(endNode2);
            if (flag || flag2)
            {
                // The node was already closed by the backward search, so its bParent continues the
                // route. The node is traced once, on the forward side.
                if (flag) endNode2 = node.bParent;
                else
                {
                    // Symmetric to the branch above: the forward parent of the backward node
                    // continues the route.
                    node = endNode2.fParent;
                }

                // traces the forward and backward pathes and combines them
                // into one single list.
                path = node.Trace().Concat(endNode2.Trace(false)).ToArray();
                break;
            }
            // we've reached the end if either OPEN set is empty.
        } while (SearchNodeAlgorithm<T>.fOpen.Count > 0 && SearchNodeAlgorithm<T>.bOpen.Count > 0);

        // Emptying the sets afterwards keeps the static collections from holding on to this
        // search's nodes.
        SearchNodeAlgorithm<T>.Clear();

        // return the path, which might be empty.
        return path;
    }
}
