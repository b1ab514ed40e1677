using CsvHelper;
using CsvHelper.Configuration;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace GraphOfSystemDependencies
{
    /// <summary>
    /// Класс-импортер содержит методы, которые открывают диалог выбора файла для импортирования,
    /// а также методы для загрузки данных из одного и нескольких файлов по указанному шаблону
    /// </summary>
    public static class ImportCsv
    {
        /// <summary>
        /// Открывает диалоговое окно для выбора файла
        /// </summary>
        /// <param name="initialPath">Директория-приглашение для открытия диалогового окна</param>
        /// <param name="filter">Фильтр описывающий пользователю, с каким форматом файлов работает функция</param>
        /// <returns>Возвращает путь к выбранному файлу или null в случае неудачи</returns>
        public static string? OpenDialogForSelectFile(string initialPath, string filter = "Csv files(*.csv)|*.csv")
        {
            // A directory that does not exist, or a null or empty path, falls back to the working
            // directory.
            if (Directory.Exists(initialPath) == false)
            {
                initialPath = Directory.GetCurrentDirectory();
            }

            Microsoft.Win32.OpenFileDialog dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Title = "Выберите файл для импорта";
            dlg.AddExtension = true;
            dlg.CheckFileExists = true;
            dlg.CheckPathExists = true;
            dlg.Filter = filter;
            dlg.InitialDirectory = initialPath;
            dlg.Multiselect = false;

            // ShowDialog returns bool?, and the cast assumes it is never null.
            bool userSelectFileOrCancel = (bool)dlg.ShowDialog();
            // Cancel returns null; callers must treat null as "no file chosen".
            if (!userSelectFileOrCancel) return null;

            return dlg.FileName;
        }

        /// <summary>
        /// Загружает данные из указанного файла согласно шаблону
        /// </summary>
        /// <typeparam name="T">Тип данных в который следует загрузить данные</typeparam>
        /// <param name="pathToFile">Путь к файлу, из которого следует загрузить данные</param>
        /// <param name="map">Шаблон согласно которому следует загрузить данные</param>
        /// <param name="configuration">Конфигурация чтения</param>
        /// <returns>Обобщённый список данных указанного типа</returns>
        /// <exception cref="Exception"></exception>
        public static List<T> TryByTemplate<T>(string pathToFile, ClassMap map, CsvConfiguration? configuration = null)
        {
            if (configuration == null)
            {
                // Invariant culture keeps number parsing independent of the machine locale, and
                // the delimiter is detected from the file itself.
                configuration = new CsvConfiguration(CultureInfo.InvariantCulture) { Encoding = Encoding.Default, DetectDelimiter = true };
            }

            List<T> resultOfReadingInCsv = new List<T>();
            try
            {
                using (var reader = System.IO.File.Open(pathToFile, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    // The reader is opened as UTF-8 regardless of the Encoding set in the
                    // configuration.
                    using (var readerStream = new System.IO.StreamReader(reader, System.Text.Encoding.UTF8))
                    {
                        using (var csv = new CsvReader(readerStream, configuration, leaveOpen: false))
                        {
                            // The map must match T, otherwise GetRecords fails on the first
                            // record.
                            csv.Context.RegisterClassMap(map);
                            // AddRange reads the whole file before the streams are closed, so no
                            // lazy enumeration outlives them.
                            resultOfReadingInCsv.AddRange(csv.GetRecords<T>());
                        }
                    }
                }
            }

            catch(Exception)
            {
                // Any read or parse error goes to the caller; no partial result is returned.
                throw;
            }
            return resultOfReadingInCsv;
        }

        /// <summary>
        /// Загружает данные из указанных файлов согласно шаблону
        /// </summary>
        /// <typeparam name="T">Тип данных в который следует загрузить данные</typeparam>
        /// <param name="pathesToFiles">Пути к файлу, из которого следует загрузить данные</param>
        /// <param name="map">Шаблон согласно которому следует загрузить данные</param>
        /// <param name="configuration">Конфигурация чтения</param>
        /// <returns>Обобщённый список данных указанного типа</returns>
        public static List<T> TryMultipleByTemplate<T>(string[] pathesToFiles, ClassMap map, CsvConfiguration? configuration = null)
        {
            List<T> resultOfReadingInCsv = new List<T>();
            foreach (string path in pathesToFiles)
            {
                try
                {
                    // A file that fails to read is skipped silently, so the result can be empty or
                    // hold only some of the files.
                    resultOfReadingInCsv.AddRange(TryByTemplate<T>(path, map, configuration));
                }
                catch (Exception)
                {

                }
            }
            return resultOfReadingInCsv;
        }
    }
}
