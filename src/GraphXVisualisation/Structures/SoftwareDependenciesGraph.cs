using QuickGraph;

namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    /// <summary>
    /// Граф зависимостей систем.
    /// </summary>
    public class SoftwareDependenciesGraph : BidirectionalGraph<SoftwareDataVertex, SoftwareDataEdge>
    {
    }
}
