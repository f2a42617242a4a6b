/*
 * Marks a transaction as credit or debit, with Unknown at zero.
 */
namespace UniversalMigrator.Extract.Galvinor.Legacy;

internal enum TransactionKind
{
	Unknown = 0,
	Credit = 1,
	Debit = 2
}
