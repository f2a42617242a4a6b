/*
 * Values run from 0 to 2, with Relevance as the zero default.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum SearchOrderField
    {
        Relevance = 0,
        Name = 1,
        LastModified = 2,
    }
}
