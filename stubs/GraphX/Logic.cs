// Plain stand-in for the GraphX graph renderer, which NuGet does not serve: the logic core that
// holds the layout settings of a graph area.
using GraphX.Common.Enums;

namespace GraphX.Logic.Models
{
    /// <summary>
    /// Layout settings of a graph area for the given vertex, edge and graph types.
    /// </summary>
    public class GXLogicCore<TVertex, TEdge, TGraph>
    {
        public LayoutAlgorithmTypeEnum DefaultLayoutAlgorithm { get; set; }

        public OverlapRemovalAlgorithmTypeEnum DefaultOverlapRemovalAlgorithm { get; set; }

        public OverlapRemovalParameters DefaultOverlapRemovalAlgorithmParams { get; } = new OverlapRemovalParameters();
    }

    /// <summary>
    /// Smallest free space kept between two vertices.
    /// </summary>
    public class OverlapRemovalParameters
    {
        public double HorizontalGap { get; set; }

        public double VerticalGap { get; set; }
    }
}
