// Plain stand-in for the GraphX graph renderer, which NuGet does not serve: the enums and the base
// classes of vertices and edges that the program uses.
namespace GraphX.Common.Enums
{
    /// <summary>
    /// Layout algorithms a logic core can be set to; the stand-in lays every graph out on a circle.
    /// </summary>
    public enum LayoutAlgorithmTypeEnum
    {
        LinLog
    }

    /// <summary>
    /// Overlap removal algorithms a logic core can be set to; the stand-in keeps the gaps of its
    /// parameters between neighbouring vertices on the circle.
    /// </summary>
    public enum OverlapRemovalAlgorithmTypeEnum
    {
        FSA
    }
}

namespace GraphX.Common.Models
{
    /// <summary>
    /// Base of the graph's vertices; a vertex is drawn as its ToString text.
    /// </summary>
    public abstract class VertexBase
    {
    }

    /// <summary>
    /// Base of the graph's directed edges; an edge's label is its ToString text.
    /// </summary>
    public abstract class EdgeBase<TVertex> : QuikGraph.IEdge<TVertex>
    {
        protected EdgeBase(TVertex source, TVertex target, double weight)
        {
            Source = source;
            Target = target;
            Weight = weight;
        }

        public TVertex Source { get; }

        public TVertex Target { get; }

        public double Weight { get; set; }
    }
}
