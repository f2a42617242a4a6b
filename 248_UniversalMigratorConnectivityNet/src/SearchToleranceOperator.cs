/*
 * Exactly 0 and Approximately 1 are explicit; None, And, StartsWith and Contains follow as 2 to 5.
 */
namespace UniversalMigrator.Connectivity.NetDocuments
{
    public enum SearchToleranceOperator
    {
        Exactly = 0,
        Approximately = 1,
        None,
        And,
        StartsWith,
        Contains,
    }
}
