/*
 * Integer codes for a transaction's type, with zero as unknown.
 */
namespace UniversalMigrator.Extract.TorviLia.Legacy;

enum TransactionType
{
    Unknown = 0,
    Billing = 1,
    Receipt = 2,
    Void = 3,
}
