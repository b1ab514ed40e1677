using GraphX.Controls;

namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    /// <summary>
    /// Область, на которой рисуется граф зависимостей систем.
    /// </summary>
    public class SoftwareDependeciesGraphArea : GraphArea<SoftwareDataVertex, SoftwareDataEdge, SoftwareDependenciesGraph>
    {
    }
}
