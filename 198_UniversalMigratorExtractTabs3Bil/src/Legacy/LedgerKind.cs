/*
 * Ledger kinds numbered one to three, with Unknown as zero, the default.
 */
namespace UniversalMigrator.Extract.Tabs3Billing.Legacy
{
	enum LedgerKind
	{
		Unknown = 0,
		Invoice = 1,
		W = 2,
		P = 3,
	}
}
