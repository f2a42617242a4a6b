/*
 * Transaction direction, credit or debit; Unknown is the zero default.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
    public enum TransactionJsonType
    {
        Unknown,
        Credit,
        Debit,
    }
}
