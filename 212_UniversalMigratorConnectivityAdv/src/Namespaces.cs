/*
 * Holds the advpm prefix that RecordTypeFilters puts into both of its Account filters.
 */
namespace UniversalMigrator.Connectivity.Advologix
{
    public static class Namespaces
    {
        public static string AdvologixPm { get; } = "advpm";
    }
}
