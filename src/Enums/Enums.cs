namespace GraphOfSystemDependencies.Enums
{
    /// <summary>
    /// Перечисление, отвечающее за уровень критичности системы
    /// </summary>
    public enum ECriticalityLevel
    {
        /// <summary>
        /// Системы критически важные для бизнеса
        /// </summary>
        MissionCritical,
        /// <summary>
        /// Системы критически важные для деятельности
        /// </summary>
        BusinessCritical,
        /// <summary>
        /// Системы важные для деятельности
        /// </summary>
        BusinessOperational,
        /// <summary>
        /// Остальные системы (ST, DEV, SBX, ГО, УРВ, ЛТП и пр.)
        /// </summary>
        Other,
        /// <summary>
        /// Критичность не определена
        /// </summary>
        Unknown
    }

    /// <summary>
    /// Перечисление тэгов с возможными значениями для свойств узлов графа
    /// </summary>
    public enum ETags
    {
        /// <summary>
        /// Потребитель
        /// </summary>
        FilterByConsumer,
        /// <summary>
        /// Поставщик
        /// </summary>
        FilterByProvider,
        /// <summary>
        /// Экспорт графа
        /// </summary>
        ExportGraph,
        /// <summary>
        /// Экспорт данных
        /// </summary>
        ExportData
    }
}
