using System;

namespace GraphOfSystemDependencies
{
    /// <summary>
    /// Класс содержит статичные методы, которые возвращают информацию о проекте
    /// </summary>
    public static class ProjectInfo
    {
        /// <summary>
        /// Возвращает версию приложения исходя из версии сборки проекта
        /// </summary>
        /// <returns>Версия приложения</returns>
        public static Version GetProjectAssemblyVersion()
        {
            // Reads the version of this assembly, so the window title shows the built assembly
            // version.
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
        }
    }
}
