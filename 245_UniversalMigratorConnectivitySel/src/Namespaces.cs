/*
 * Holds the seltalio_pm namespace prefix used by the Account record type filters.
 */
namespace UniversalMigrator.Connectivity.Seltalio
{
    public static class Namespaces
    {
        public static string SeltalioPm => "seltalio_pm";
    }
}
