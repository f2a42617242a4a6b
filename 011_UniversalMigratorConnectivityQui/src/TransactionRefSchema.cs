/*
 * Field names for a transaction reference: its type and identifier.
 */
namespace UniversalMigrator.Connectivity.Quickbooks;

public static class TransactionRefSchema
{
    public const string Type = "TxnType";
    public const string Id = "TxnId";
}
