using GraphX.Logic.Models;

namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    /// <summary>
    /// Настройки расположения графа зависимостей систем.
    /// </summary>
    public class SoftwareDependenciesLogicCore : GXLogicCore<SoftwareDataVertex, SoftwareDataEdge, SoftwareDependenciesGraph>
    {
    }
}
