using System.Collections.Generic;

namespace GraphOfSystemDependencies.Structures
{
    /// <summary>
    /// Import contract for one data domain. ImportFromNewFile stores a chosen file, Import reads
    /// the stored file, and LoadData returns the imported objects.
    /// </summary>
    public interface IImportable<T> 
    {
        /// <summary>
        /// Открывает и сохраняет файл в соответствии с предметной областью
        /// </summary>
        /// <returns>Возвращает удалось ли без исключения сохранить файл</returns>
        bool ImportFromNewFile();

        /// <summary>
        /// Импортирует данные из сохранённого файла в соответствии с предметной областью
        /// </summary>
        /// <returns>Возвращает удалось ли без исключения импортировать данные</returns>
        bool Import();

        /// <summary>
        /// Возвращает список объектов, импортированных из файла
        /// </summary>
        /// <returns>Возвращает список импортированных данных</returns>
        List<T> LoadData();
    }
}
