using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Comparer for use in order comparisons of SearchNode.
/// 
/// </summary>
public class SearchNodeComparar<T> : IComparer<T> where T : SearchNode<T>
{
    public SearchNodeComparar() { }

    /// <summary>
    /// Comparison method based on the nodes' estimated distance.
    /// 
    /// </summary>
    /// <param name="node1"/><param name="node2"/>
    /// <returns>the result of comparing the estimate of the first node with that of the second</returns>
    public int Compare(T node1, T node2)
    {
        // A lower estimate sorts first, so the root of a min heap is the node judged closest to
        // its destination.
        return node1.estimate.CompareTo(node2.estimate);
    }
}

/// <summary>
/// Represents a node in a graph used for search algorithms.
/// Inherit this class and use the subclass to apply a search algortihm.
/// The subclass can be created without concern for type specification.
/// A type inherent from SearchNode<SomeClass> should be using SomeClass as its actual type parameter. 
/// </summary>
public abstract class SearchNode<T> : ISearchNode where T : SearchNode<T>
{
    /// <summary>
    /// Specifize type for the heuristic strategy.
    /// 
    /// </summary>
    public static readonly IHeuristicStrategy heuristicStrategy = HeuristicFactory.GetHeuristicStrategy(HeuristicType.Euclidean);

    // private fields used for caching
    private float _estimate;

    /// <summary>
    /// Initializes the instance's fields with default values.
    /// Subclass instances should call the base once during initialization
    /// </summary>
    public SearchNode()
    {
        this.isPath = false;
        // A negative value marks the estimate as not yet computed; a distance is never below zero.
        this._estimate = -1f;
        this.fParent = null;
        this.bParent = null;
    }

    /// <summary>
    /// Abstract method to be overwritted in concrete subclass.
    /// Returns the coordinate of the point that the node represents.
    /// Is to use by the estimation method when calculating the distance bewteen nodes.
    /// </summary>
    public abstract Vector2 coordinate { get; }

    /// <summary>
    /// Abstract method to be overwritted in cncrete subclass.
    /// Returns the possible next nodes from the current state
    /// </summary>
    public abstract IEnumerable<T> neighbors { get; }

    /// <summary>
    /// Parent node used for tracing
    /// </summary>
    public T fParent { get; set; }

    /// <summary>
    /// Parent node used for backwards tracing
    /// </summary>
    public T bParent { get; set; }

    /// <summary>
    /// Destination node, used for estimation
    /// </summary>
    public T destNode { get; set; }

    /// <summary>
    /// Flag marking whether the node is included in the path
    /// </summary>
    public bool isPath { get; set; }

    /// <summary>
    /// The estimated length of the move to the destination node
    /// </summary>
    public float estimate
    {
        get
        {
            // The estimate is computed on first read and then kept, so destNode has to be set
            // before the node is first compared. Changing destNode after that read does not change
            // the stored value.
            if (this._estimate < 0.0f)
                this._estimate = heuristicStrategy.Distance(this, this.destNode);
            return this._estimate;
        }
    }

    /// <summary>
    /// Returns the current search node casted to its precise type,
    /// for convenience in the tracing methods
    /// </summary>
    private T self
    {
        get
        {
            // Valid because T is required to be the node's own subclass.
            return this as T;
        }
    }

    /// <summary>
    /// Recursively traces back the parent node of the current node
    /// to the beginning of the path and generates list of
    /// nodes in the path.
    /// </summary>
    /// <returns>the list of the nodes in the path</returns>
    public List<T> Trace(bool forward = true)
    {
        List<T> path = new List<T>();
        // When tracing forward, we need to add current node to the tail of the path,
        // so we process the current node after bulding the front of the tail.
        if (forward)
        {
            this.isPath = true;
            if (this.fParent == null)
                return new List<T> { this.self };
            // Linking the parent back to this node lets the same chain be walked in the other
            // direction afterwards.
            fParent.bParent = this.self;
            path.AddRange(fParent.Trace(forward));
            // This node is added after its ancestors, so the list runs from the start of the chain
            // to this node.
            path.Add(self);
        }
        else
        {
            this.isPath = true;
            if (this.bParent == null)
                return new List<T> { this.self };
            // Mirrors the forward case. This node comes first, followed by its backward ancestors.
            bParent.fParent = this.self;
            path.Add(self);
            path.AddRange(bParent.Trace(forward));
        }

        return path;
    }
}
