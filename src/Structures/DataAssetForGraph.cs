using CsvHelper.Configuration;
using GraphOfSystemDependencies.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GraphOfSystemDependencies.Structures
{
    /// <summary>
    /// Dependency list whose consumer ids are cleaned up after each successful import.
    /// </summary>
    public class DataAssetForGraph : DataAsset<ItSystemDependence>
    {
        /// <summary>
        /// Инициализация <inheritdoc cref="DataAsset{T}"/>
        /// </summary>
        /// <param name="mapForImportFromCsv">Класс для автомаппинга полей csv-файла на текущие в этом классе.</param>
        public DataAssetForGraph(ClassMap? mapForImportFromCsv = null) : base(mapForImportFromCsv)
        {
            //Задаем маппинг для загрузки из csv
            if (mapForImportFromCsv == null) MapForImportFromCsv = new Entities.MapsForImportFromCsv.ItSystemDependence();
        }

        /// <summary>
        /// <inheritdoc cref="DataAsset{DependencySystem}.ImportFromNewFile"/>
        /// </summary>
        public override bool ImportFromNewFile()
        {
            // FixData runs only after a successful load, so Data is set when it runs.
            bool isImported = base.ImportFromNewFile();
            if (isImported)
            {
                FixData();
            }
            return isImported;
        }


        /// <summary>
        /// <inheritdoc cref="DataAsset{DependencySystem}.Import()"/>
        /// </summary>
        public override bool Import()
        {
            // Cleans up the data loaded from the current directory the same way as a file picked
            // by the user.
            bool isImported = base.Import();
            if (isImported)
            {
                FixData();
            }
            return isImported;
        }


        /// <summary>
        /// Устанавливаем для объекта потребителя значение id удаляя лишние символы из информации о будущем потребителе.
        /// </summary>
        public void FixData()
        {
            //Фикс переменных
            foreach (var it in Data)
            {
                // Counts the characters before the first letter in the consumer name. These
                // characters are the symbolic id. A name that starts with a letter has no prefix
                // and is left unchanged.
                int consumerNameSpaceChars = 0; //Задаем число перед первым локализованным символом в потребителе. Нужно для скипа если поле получается пустым.
                // ConsumerName must not be null here.
                foreach(var ch in it.ConsumerName!)
                {
                    if (char.IsLetter(ch)) break;
                    consumerNameSpaceChars++;
                }
                //Если не нашли потребителя, то скипаем
                if (0 >= consumerNameSpaceChars) continue;
                //Сохранение предварительного символического id
                string symbolicConsumerId = it.ConsumerName.Substring(0, consumerNameSpaceChars);
                //Очистка строки с потребителем от символического id
                it.ConsumerName = it.ConsumerName.Substring(consumerNameSpaceChars);
                //Если задан id, то скипаем
                if (it.ConsumerRisId > 0) continue;
                
                //Разделение символического id от лишних дополнений
                if (symbolicConsumerId.Contains("_"))
                {
                    // Only the part before the first underscore counts. For example, "12_3 Name"
                    // gives the prefix "12_3 ", the name "Name" and the id 12.
                    int index = symbolicConsumerId.IndexOf("_");
                    symbolicConsumerId = symbolicConsumerId.Substring(0, index);
                }


                //Ищем цифры в символическом id
                int reliableId = 0;
                // If the prefix has no digits, or the digits overflow int, TryParse fails and the
                // id becomes 0.
                int.TryParse(string.Join("", symbolicConsumerId.Where(c => Char.IsDigit(c))), out reliableId);
                it.ConsumerRisId = reliableId;
            }
        }


        /// <summary>
        /// Получение всех id потребителей
        /// </summary>
        /// <returns></returns>
        public List<int> GetAllConsumersRisIds()
        {
            //Берем все available Id систем потребителей, фильтруем их, переводим в лист
            List<int> consumerRisIdInFilter = Data.Select(i => i.ConsumerRisId).Distinct().ToList();
            // Returns ids in order of first appearance, without duplicates.
            return consumerRisIdInFilter;
        }
        /// <summary>
        /// Получение отфильтрованных id потребителей
        /// </summary>
        /// <param name="providerRisIdsFilters">Id поставщиков по которым идет фильтрация.</param>
        /// <returns></returns>
        public List<int> GetAllConsumersRisIds(List<int> providerRisIdsFilters)
        {
            List<int> consumerRisIdInFilter;
            // A null or empty filter list means no filter and returns every consumer id.
            if (null == providerRisIdsFilters || providerRisIdsFilters.Count <= 0)
            {
                consumerRisIdInFilter = GetAllConsumersRisIds();
            }
            else
            {
                consumerRisIdInFilter = new List<int>();
                //Для каждого выбранного фильтра, который задает выбор id потребителя, перебирая все данные, добавляем в новый список уникальные id
                foreach (var providerRisId in providerRisIdsFilters)
                {
                    // Collects consumers of each chosen provider. Duplicates are removed after the
                    // loop.
                    consumerRisIdInFilter.AddRange(Data.Where(i => i.ProviderRisId == providerRisId).Select(i => i.ConsumerRisId).ToList());
                }
                //Оставляем только уникальные id
                consumerRisIdInFilter = consumerRisIdInFilter.Distinct().ToList();
            }
            return consumerRisIdInFilter;
        }


        /// <summary>
        /// Получение всех id поставщиков
        /// </summary>
        /// <returns></returns>
        public List<int> GetAllProvidersRisIds()
        {
            //Берем все available Id систем поставщиков, фильтруем их, переводим в лист
            List<int> providersRisIdInFilter = Data.Select(i => i.ProviderRisId).Distinct().ToList();
            return providersRisIdInFilter;
        }
        /// <summary>
        /// Получение отфильтрованных id поставщиков
        /// </summary>
        /// <param name="consumerRisIdsFilters">Id потребителей по которым идет фильтрация.</param>
        /// <returns></returns>
        public List<int> GetAllProvidersRisIds(List<int> consumerRisIdsFilters)
        {
            List<int> providersRisIdInFilter;
            if (null == consumerRisIdsFilters || consumerRisIdsFilters.Count <= 0)
            {
                // A null or empty filter list returns every provider id.
                providersRisIdInFilter = GetAllProvidersRisIds();
            }
            else
            {
                providersRisIdInFilter = new List<int>();
                //Для каждого выбранного фильтра, который задает выбор id поставщика, перебирая все данные, добавляем в новый список уникальные id
                foreach (var consumerRisId in consumerRisIdsFilters)
                {
                    // Collects providers of each chosen consumer. Duplicates are removed after the
                    // loop.
                    providersRisIdInFilter.AddRange(Data.Where(i => i.ConsumerRisId == consumerRisId).Select(i => i.ProviderRisId).ToList());
                }
                //Оставляем только уникальные id
                providersRisIdInFilter = providersRisIdInFilter.Distinct().ToList();
            }
            return providersRisIdInFilter;
        }
    }
}
