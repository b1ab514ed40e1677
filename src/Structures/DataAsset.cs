using CsvHelper.Configuration;
using GraphOfSystemDependencies.Service;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;

namespace GraphOfSystemDependencies.Structures
{
    /// <summary>
    /// Holds a list of records loaded from a CSV file through the given class map.
    /// </summary>
    public class DataAsset<T> : IImportable<T>
    {
        private List<T> _data;
        private ClassMap _mapForImportFromCsv;


        /// <summary>
        /// Список объектов, сформированный на основе данных из csv-файла.
        /// </summary>
        public List<T> Data 
        { 
            get => _data;
            set => _data = value;
        }


        public ClassMap MapForImportFromCsv
        {
            get => _mapForImportFromCsv;
            set => _mapForImportFromCsv = value;
        }


        /// <summary>
        /// The map may be null; derived classes can replace it after this call.
        /// </summary>
        public DataAsset(ClassMap mapForImportFromCsv)
        {
            MapForImportFromCsv = mapForImportFromCsv;
        }



        /// <summary>
        /// Заполняет данные полученные из указанного CSV-файла.
        /// </summary>
        /// <returns>True если данные заполнены.</returns>
        public virtual bool ImportFromNewFile()
        {
            // Keeps asking for a file until one loads or the user cancels the dialog.
            bool isImported = false;
            do
            {
                //Выбираем файл
                string? filePath =
                    ImportCsv.OpenDialogForSelectFile(null, filter: "Csv files(*.csv)|*.csv");
                //Если ничего не выбрано, то возвращаем false
                if (string.IsNullOrEmpty(filePath)) return false;

                //Пробуем загрузить данные из выбранного файла
                try
                {
                    // Data is replaced only when the import succeeds, so a failed attempt keeps
                    // the previous list.
                    Data = ImportCsv.TryByTemplate<T>(pathToFile: filePath!, map: MapForImportFromCsv!);
                    isImported = true;
                }
                //Если не получилось загрузить, то сообщим пользователю
                catch (Exception)
                {
                    //Если это кастомный файл, то выбросим исключение
                    if (MapForImportFromCsv == null) throw;

                    //Если это не кастомный файл, то дадим возможность выбрать другой файл
                    MessageBox.Show("Структура указанного файла не соответствует. Укажите другой CSV-файл.",
                                    "Ошибка",
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Error);
                }
            } while (!isImported);

            return isImported;
        }


        /// <summary>
        /// Загружает данные на основе csv-файла, лежащего в текущей директории.
        /// </summary>
        /// <returns>True если данные удалось загрузить.</returns>
        public virtual bool Import()
        {
            // Loads only when the current directory holds exactly one CSV file; zero or several
            // files return false without a message.
            bool isImported = false;
            //Поиск csv-файла в текущей директории
            string[] filePaths = Directory.GetFiles(Directory.GetCurrentDirectory(), "*.csv");
            //Если найден не единственный файл, выходим
            if (filePaths.Length != 1) return isImported;

            //Если файл найден, пробуем его загрузить
            try
            {
                // With a map set, a load error becomes an information message and false; with no
                // map it is rethrown to the caller.
                Data = ImportCsv.TryByTemplate<T>(pathToFile: filePaths[0], map: MapForImportFromCsv!);
                isImported = true;
            }
            //Если не получилось загрузить, то сообщаем пользователю
            catch (Exception)
            {
                //Если это кастомный файл, то выведем исключение
                if (MapForImportFromCsv == null) throw;

                //Если это не кастомный файл
                MessageBox.Show("Не удалось загрузить данные из текущей директории.",
                                "Информация",
                                MessageBoxButton.OK,
                                MessageBoxImage.Information);
            }

            return isImported;
        }


        /// <summary>
        /// Получить данные об объекте. Если они не предзагружены, то производится их выбор и загрузка.
        /// </summary>
        /// <returns>Список с подгруженными объектами.</returns>
        public List<T>? LoadData()
        {
            // Data already set is returned as is, so no dialog opens; a null Data asks the user
            // for a file.
            if (Data != null)
            {
                return Data;
            }
            else
            {
                // Returns null only when the user closes the file dialog without choosing a file.
                bool isLoaded = ImportFromNewFile();
                if (isLoaded)
                {
                    return Data;
                }
                else
                    return null;
            }
        }
    }
}
