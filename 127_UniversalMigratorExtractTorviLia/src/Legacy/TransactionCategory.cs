/*
 * Integer codes grouping transactions by category, with zero as unknown.
 */
namespace UniversalMigrator.Extract.TorviLia.Legacy;

enum TransactionCategory
{
    Unknown = 0,
    Invoice = 1,
    Receipt = 2,
    Adjustment = 3,
    Split = 4,
    Credit = 5,
    Special = 6,
}
