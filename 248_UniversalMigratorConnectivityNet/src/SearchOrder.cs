/*
 * Two-value enum in which Ascending is 0 and therefore the default.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum SearchOrder
    {
        Ascending = 0,
        Descending = 1,
    }
}
