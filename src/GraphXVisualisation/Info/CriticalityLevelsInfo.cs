using GraphOfSystemDependencies.Enums;
using System.Collections.Generic;

namespace GraphOfSystemDependencies.GraphXVisualisation.Info
{
    /// <summary>
    /// Maps each criticality level to the name shown to the user and written in the CSV file.
    /// </summary>
    public sealed class CriticalityLevelsInfo
    {
        /// <summary>
        /// Названия уровней критичности.
        /// </summary>
        public static Dictionary<ECriticalityLevel, string> CriticalityLevelNames = new Dictionary<ECriticalityLevel, string>
        {
            {ECriticalityLevel.MissionCritical, "Mission Critical" },
            {ECriticalityLevel.BusinessCritical, "Business Critical" },
            {ECriticalityLevel.BusinessOperational, "Business Operational" },
            {ECriticalityLevel.Other, "Other" },
            {ECriticalityLevel.Unknown, "Unknown" }
        };
    }
}
