using GraphOfSystemDependencies.Enums;
using GraphX.Common.Models;

namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    /// <summary>
    /// Ребро графа от поставщика к потребителю. Подписью служит используемая технология.
    /// </summary>
    public class SoftwareDataEdge : EdgeBase<SoftwareDataVertex>
    {
        /// <summary>
        /// Уровень критичности, по которому взвешено ребро.
        /// </summary>
        public ECriticalityLevel CriticalityLevel { get; set; }
        /// <summary>
        /// Используемые технологии для передачи данных.
        /// </summary>
        public string? Text { get; set; }

        public SoftwareDataEdge(SoftwareDataVertex source, SoftwareDataVertex target, ECriticalityLevel level, double weight)
            : base(source, target, weight)
        {
            CriticalityLevel = level;
        }

        public override string? ToString()
        {
            return Text;
        }
    }
}
