using CsvHelper.Configuration;
using GraphOfSystemDependencies.Enums;
using GraphOfSystemDependencies.GraphXVisualisation.Info;

namespace GraphOfSystemDependencies.Entities.MapsForImportFromCsv
{
    /// <summary>
    /// Шаблон загрузки <see cref="Entities.ItSystemDependence"/> из csv-файла: файл с заголовком,
    /// колонки названы как свойства.
    /// </summary>
    public sealed class ItSystemDependence : ClassMap<Entities.ItSystemDependence>
    {
        public ItSystemDependence()
        {
            // An empty consumer id is read as 0; FixData then takes it from the consumer name.
            Map(m => m.ConsumerRisId).Default(0);
            Map(m => m.ConsumerName);
            Map(m => m.ConsumerCriticalityLevel).Convert(args => ToCriticalityLevel(args.Row.GetField(nameof(Entities.ItSystemDependence.ConsumerCriticalityLevel))));
            Map(m => m.ProviderRisId);
            Map(m => m.ProviderName);
            Map(m => m.ProviderCriticalityLevel).Convert(args => ToCriticalityLevel(args.Row.GetField(nameof(Entities.ItSystemDependence.ProviderCriticalityLevel))));
            Map(m => m.UsedTechnology);
        }

        /// <summary>
        /// Уровень критичности по его названию из <see cref="CriticalityLevelsInfo.CriticalityLevelNames"/>.
        /// </summary>
        /// <returns>Уровень с таким названием, иначе Unknown</returns>
        private static ECriticalityLevel ToCriticalityLevel(string? name)
        {
            foreach (var level in CriticalityLevelsInfo.CriticalityLevelNames)
            {
                if (level.Value == name) return level.Key;
            }
            return ECriticalityLevel.Unknown;
        }
    }
}
