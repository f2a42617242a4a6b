using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Seltalio
{
    public static class RecordTypeFilters
    {
        /// <summary>
        /// Business and Individual accounts share the Account table and differ only by record type
        /// developer name within the seltalio_pm namespace.
        /// </summary>
        public static IRecordTypeFilter Account_Business { get; } = new RecordTypeFilter
        {
            Table = "Account",
            Namespace = Namespaces.SeltalioPm,
            DeveloperName = "Business",
        };

        public static IRecordTypeFilter Account_Individual { get; } = new RecordTypeFilter
        {
            Table = "Account",
            Namespace = Namespaces.SeltalioPm,
            DeveloperName = "Individual",
        };
    }
}
