using GraphOfSystemDependencies.Enums;
using GraphX.Common.Models;

namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    /// <summary>
    /// Вершина графа: система с её Ris id, именем и уровнем критичности. На графе показывается её имя.
    /// </summary>
    public class SoftwareDataVertex : VertexBase
    {
        /// <summary>
        /// Имя системы.
        /// </summary>
        public string? Name { get; set; }
        /// <summary>
        /// Уровень критичности системы.
        /// </summary>
        public ECriticalityLevel CriticalityLevel { get; set; }
        /// <summary>
        /// Ris id системы.
        /// </summary>
        public int RisId { get; set; }

        public SoftwareDataVertex(string? name, ECriticalityLevel level, int risId)
        {
            Name = name;
            CriticalityLevel = level;
            RisId = risId;
        }

        public override string? ToString()
        {
            return Name;
        }
    }
}
