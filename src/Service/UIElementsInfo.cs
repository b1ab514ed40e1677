using GraphOfSystemDependencies.Enums;
using System.Collections.Generic;

namespace GraphOfSystemDependencies.Service
{
    /// <summary>
    /// Maps each ETags value to the word looked for inside control tags.
    /// </summary>
    public sealed class UIElementsInfo
    {
        /// <summary>
        /// Слова, относящиеся к тегам Элементов для их последюущего нахождения во всем приложении.
        /// Рекомендации к использованию: Название тега = "Префикс-Указатель-Номер"
        /// </summary>
        public static Dictionary<ETags, string> Tags = new Dictionary<ETags, string>
        {
            {ETags.FilterByConsumer, "FilterByConsumer" },
            {ETags.FilterByProvider, "FilterByProvider" },
            {ETags.ExportGraph, "ExportGraph" },
            {ETags.ExportData, "ExportData"  }
        };

        public UIElementsInfo()
        {
        }
    }
}
