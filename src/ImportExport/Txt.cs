/*
 * Builds a plain-text report from a list of dependencies and writes it to a new file in the
 * current directory. In the provider view each distinct provider gets a header line followed by a
 * numbered list of its consumers; in the consumer view the roles swap. Rows that link the same
 * pair of systems are merged into one line whose technologies are joined with commas. The file
 * name carries the current time, the outcome is shown in a message box, and the returned bool
 * tells whether the file was written.
 */
using GraphOfSystemDependencies.Entities;
using GraphOfSystemDependencies.GraphXVisualisation.Info;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;

namespace GraphOfSystemDependencies.ImportExport
{
    public abstract class Txt
    {
        /// <summary>
        /// Экспорт в текстовый формат txt.
        /// </summary>
        public static bool Write(in List<ItSystemDependence> filtredData, bool isProviderModel)
        {
            // A null list writes nothing and shows no message. An empty list still passes, and the
            // result is an empty file with a success message.
            if (null == filtredData) return false;

            List<int> targetIdList;
            string data = string.Empty;

            if (isProviderModel)
            {
                //Получаем id поставщиков в экспортируемом списке
                targetIdList = filtredData.Select(i => i.ProviderRisId).Distinct().ToList();

                //Формируем экспортируемые строки
                foreach (var targetId in targetIdList)
                {
                    //Получаем целевой объект
                    var targetIdDependencies = filtredData.Where(i => i.ProviderRisId == targetId).ToList();
                    // The header takes id, name and level from the first row of the group; that
                    // row always exists because the id came from the same list. The count is the
                    // number of raw rows before merging, so it can exceed the numbered lines.
                    // Example: rows A→X (HTTP), A→X (SOAP) and A→Y show a total of 3 but only two
                    // numbered lines.
                    data += string.Format("{0}, {1}, {2}, Поставщик для следующих систем (всего {3}):\n",
                        targetIdDependencies[0].ProviderRisId, targetIdDependencies[0].ProviderName,
                        CriticalityLevelsInfo.CriticalityLevelNames[targetIdDependencies[0].ProviderCriticalityLevel],
                        targetIdDependencies.Count);

                    //Ищем и объединяем зарегистрированные потребители
                    var targetConsumers = new List<ItSystemDependence>();
                    // Each row is matched by a linear search of the merged list, so the cost grows
                    // with the rows times the distinct consumers.
                    foreach (var item in targetIdDependencies)
                    {
                        // Repeated consumers are merged by adding each technology to a copy of the
                        // first record found, so the objects in the input list stay unchanged.
                        var foundTargetConsumer = targetConsumers.Where(i => i.ConsumerRisId == item.ConsumerRisId)
                            .FirstOrDefault();
                        if (foundTargetConsumer != null)
                        {
                            // When the first record has an empty technology, the next one takes its
                            // place.
                            if (string.IsNullOrEmpty(foundTargetConsumer.UsedTechnology)) foundTargetConsumer.UsedTechnology = item.UsedTechnology;
                            else foundTargetConsumer.UsedTechnology += ", " + item.UsedTechnology;
                        }
                        else
                            targetConsumers.Add(new ItSystemDependence { ConsumerRisId = item.ConsumerRisId, ConsumerName = item.ConsumerName,
                                ConsumerCriticalityLevel = item.ConsumerCriticalityLevel, UsedTechnology = item.UsedTechnology });
                    }

                    // Numbering starts at 1 and follows the order in which each consumer first
                    // appears in the input.
                    for (int i = 0; i < targetConsumers.Count; i++)
                    {
                        data += string.Format("\t{0}. {1}, {2}, {3}, {4};\n",
                            i + 1, targetConsumers[i].ConsumerRisId, targetConsumers[i].ConsumerName,
                            CriticalityLevelsInfo.CriticalityLevelNames[targetConsumers[i].ConsumerCriticalityLevel],
                            targetConsumers[i].UsedTechnology);
                    }
                    // The last line already ends with a newline, so this leaves two empty lines
                    // between blocks.
                    data += "\n\n";
                }
            }
            else
            {
                //Получаем id потребителей в экспортируемом списке
                targetIdList = filtredData.Select(i => i.ConsumerRisId).Distinct().ToList();

                //Формируем экспортируемые строки
                foreach (var targetId in targetIdList)
                {
                    //Получаем целевой объект
                    var targetIdDependencies = filtredData.Where(i => i.ConsumerRisId == targetId).ToList();
                    // Mirrors the provider branch: rows are grouped by consumer id, and the header
                    // comes from the first row with a count of raw rows.
                    data += string.Format("{0}, {1}, {2}, Потребитель для следующих систем (всего {3}):\n",
                        targetIdDependencies[0].ConsumerRisId, targetIdDependencies[0].ConsumerName,
                        CriticalityLevelsInfo.CriticalityLevelNames[targetIdDependencies[0].ConsumerCriticalityLevel],
                        targetIdDependencies.Count);

                    //Ищем и объединяем зарегистрированные поставщики
                    var targetProviders = new List<ItSystemDependence>();
                    foreach (var item in targetIdDependencies)
                    {
                        var foundTargetProvider = targetProviders.Where(i => i.ProviderRisId == item.ProviderRisId)
                            .FirstOrDefault();
                        if (foundTargetProvider != null)
                        {
                            // Example: a provider seen first with HTTP and then with SOAP yields
                            // "HTTP, SOAP". The copies carry only provider fields and the
                            // technology, so the input objects are not modified.
                            if (string.IsNullOrEmpty(foundTargetProvider.UsedTechnology)) foundTargetProvider.UsedTechnology = item.UsedTechnology;
                            else foundTargetProvider.UsedTechnology += ", " + item.UsedTechnology;
                        }
                        else
                            targetProviders.Add(new ItSystemDependence { ProviderRisId = item.ProviderRisId, ProviderName = item.ProviderName,
                                ProviderCriticalityLevel = item.ProviderCriticalityLevel, UsedTechnology = item.UsedTechnology });
                    }

                    for (int i = 0; i < targetProviders.Count; i++)
                    {
                        data += string.Format("\t{0}. {1}, {2}, {3}, {4};\n",
                            i + 1, targetProviders[i].ProviderRisId, targetProviders[i].ProviderName,
                            CriticalityLevelsInfo.CriticalityLevelNames[targetProviders[i].ProviderCriticalityLevel],
                            targetProviders[i].UsedTechnology);
                    }
                    data += "\n\n";
                }
            }

            //Записываем полученные данные в файл /Export {время}.txt
            try
            {
                // The name uses local time to the second. FileMode.Create replaces an existing
                // file, so a second export within the same second overwrites the first.
                string filePath = $"Export {DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss")}.txt";
                using (FileStream fstream = new FileStream(filePath, FileMode.Create))
                {
                    //конвертация строки в байты и запись их в файл
                    byte[] txtAsByte = Encoding.Default.GetBytes(data);
                    // GetBytes writes no byte order mark, so a reader must assume Encoding.Default
                    // to read the Cyrillic text correctly.
                    fstream.Write(txtAsByte, 0, txtAsByte.Length);
                }
                //Сообщаем о том, что успешно экспортировали данные
                System.Windows.MessageBox.Show("Данные успешно экспортированы в директорию с приложением",
                                                   "Выполнено",
                                                   MessageBoxButton.OK,
                                                   MessageBoxImage.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Не удалось экспортировать данные. Ошибка: " + ex.Message,
                                "Ошибка",
                                MessageBoxButton.OK,
                                MessageBoxImage.Error);
                // Only failures while creating or writing the file are caught here. Errors raised
                // while building the text happen before the try and reach the caller.
                return false;
            }

            // Reached only after the file is written and the modal success box has been closed.
            return true;
        }
    }
}
