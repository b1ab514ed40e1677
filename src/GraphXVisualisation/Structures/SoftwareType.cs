/*
 * Defines a two-value enumeration whose members are System and Service.
 */
namespace GraphOfSystemDependencies.GraphXVisualisation.Structures
{
    public enum SoftwareType
    {
        System,
        Service
    }
}
