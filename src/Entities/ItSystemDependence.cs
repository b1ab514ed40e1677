using GraphOfSystemDependencies.Enums;

namespace GraphOfSystemDependencies.Entities
{
    /// <summary>
    /// One CSV row, a consumer system that depends on a provider system through a technology.
    /// </summary>
    public class ItSystemDependence
    {
        /// <summary>
        /// Ris id потребителя.
        /// </summary>
        public int ConsumerRisId { get; set; }
        /// <summary>
        /// Имя потребителя.
        /// </summary>
        public string? ConsumerName { get; set; }
        /// <summary>
        /// Уровень критичности потребителя.
        /// </summary>
        public ECriticalityLevel ConsumerCriticalityLevel { get; set; }


        /// <summary>
        /// Ris id поставщика.
        /// </summary>
        public int ProviderRisId { get; set; }
        /// <summary>
        /// Имя поставщика.
        /// </summary>
        public string? ProviderName { get; set; }
        /// <summary>
        /// Уровень критичности поставщика.
        /// </summary>
        public ECriticalityLevel ProviderCriticalityLevel { get; set; }


        /// <summary>
        /// Используемые технологии для передачи данных.
        /// </summary>
        public string? UsedTechnology { get; set; }
    }
}
