using CsvHelper.Configuration;
using GraphOfSystemDependencies.Entities;
using GraphOfSystemDependencies.Service;
using System.Collections.Generic;
using System.Linq;

namespace GraphOfSystemDependencies.Structures
{
    /// <summary>
    /// Holds the loaded dependency list and the import settings.
    /// </summary>
    public class MainDataAsset
    {
        //Внутренние поля
        private DataAssetSettings? _settings;
        private List<ItSystemDependence>? _listOfDependencies;

        //Внешние поля
        /// <summary>
        /// Данные о зависимостях систем.
        /// </summary>
        public List<ItSystemDependence>? ListOfDependencies 
        { 
            get => _listOfDependencies;
            set => _listOfDependencies = value; 
        }

        /// <summary>
        /// Настройки получения файлов.
        /// </summary>
        public DataAssetSettings? Settings
        {
            get => _settings;
            set => _settings = value;
        }


        //Конструкторы
        public MainDataAsset(DataAssetSettings? settings = null)
        {
            // Settings may be null; nothing here fills ListOfDependencies.
            Settings = settings;
        }


        //Обработка
        /// <summary>
        /// Получить id всех систем.
        /// </summary>
        /// <returns>Список с id систем запрошенного элемента связи.</returns>
        public List<int> GetAllRisIds()
        {
            //Получаем все id и переводим в лист
            List<int> risIds = ListOfDependencies!.Select(i => i.ConsumerRisId).Distinct().ToList();
            // Uses only consumer ids, without duplicates. ListOfDependencies must be set before
            // this call.
            return risIds;
        }


        /// <summary>
        /// Получение всех имен сервисов
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllServicesNames()
        {
            //Берем все имена сервисов, фильтруем их, переводим в лист
            return ListOfDependencies!.Select(i => i.ProviderName!).Distinct().ToList();
        }
    }
}
