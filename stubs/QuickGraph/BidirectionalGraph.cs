// Stand-in for the QuickGraph library, which NuGet does not serve. Its BidirectionalGraph hands on
// to the one of the served package QuikGraph.
namespace QuickGraph
{
    /// <summary>
    /// Directed graph that knows both the out-edges and the in-edges of each vertex.
    /// </summary>
    public class BidirectionalGraph<TVertex, TEdge> : QuikGraph.BidirectionalGraph<TVertex, TEdge>
        where TEdge : QuikGraph.IEdge<TVertex>
    {
    }
}
