/*
 * Holds one flag that tells whether data may be imported automatically. It starts false, and the
 * constructor sets it from its optional argument.
 */
namespace GraphOfSystemDependencies.Structures
{
    public class DataAssetSettings
    {
        /// <summary>
        /// Разрешена ли автоматическая подгрузка данных.
        /// </summary>
        public bool IsAutoImportAllowed
        {
            get => _isAutoImportAllowed;
            set => _isAutoImportAllowed = value;
        }
        private bool _isAutoImportAllowed = false;


        //Конструкторы
        public DataAssetSettings(bool allowAutoImport = false)
        {
            IsAutoImportAllowed = allowAutoImport;
        }
    }
}
