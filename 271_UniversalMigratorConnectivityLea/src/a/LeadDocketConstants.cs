// Stand-in for the hidden text table LeadDocketConstants: the original table is not in this repository, so every
// accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LeadDocket;

internal static class LeadDocketConstants
{
    internal static class Url
    {
        public static string LeadRole => string.Empty;

        public static string LeadSource => string.Empty;

        public static string MarketingSource => string.Empty;

        public static string MatterStage1 => string.Empty;

        internal static class QueryKey
        {
            public static string Fields => string.Empty;
        }

        internal static class QueryValue
        {
            public static string Id => string.Empty;
        }
    }
}
