using UniversalMigrator.Engine;
using UniversalMigrator.Extract.AbacusAccounting.Legacy;

namespace UniversalMigrator.Extract.AbacusAccounting;

internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// One list source per legacy record that reads its own rows, reached by the agents and caches
	/// through ListAsync of that type.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new LegacyDatabaseInvokers
	{
		{ Activity_Billed.ListAsync },
		{ Activity_Unbilled.ListAsync },
		{ BillingDetail.ListAsync },
		{ ExpenseActivityTemplate.ListAsync },
		{ Ledger.ListAsync },
		{ Matter.ListAsync },
		{ Office.ListAsync },
		{ RateTableOverride.ListAsync },
		{ UnpaidInvoiceBalance.ListAsync },
		{ User.ListAsync },
	};
}
