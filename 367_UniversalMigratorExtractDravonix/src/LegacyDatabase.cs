/*
 * Hands LegacyDatabaseBase the ListAsync reader of each legacy record type, with one Add per entry
 * through the collection initializer.
 */
using UniversalMigrator.Extract.Dravonix.Legacy;

namespace UniversalMigrator.Extract.Dravonix;

/// <summary>
/// The Dravonix database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Expense and time rows have separate _V4 and _V5 readers, each registered as its own entry,
	/// so adding a version means adding one more line here.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Address.ListAsync },
		{ ApVendor.ListAsync },
		{ ArTransactionCategory.ListAsync },
		{ ArTransaction_InvoicePayment.ListAsync },
		{ Contact.ListAsync },
		{ ContactRole.ListAsync },
		{ EdiData.ListAsync },
		{ EdiStyle.ListAsync },
		{ ExpenseActivity_V4.ListAsync },
		{ ExpenseActivity_V5.ListAsync },
		{ Invoice.ListAsync },
		{ InvoicePaymentAllocation.ListAsync },
		{ Matter.ListAsync },
		{ MatterTrustAccountBalance.ListAsync },
		{ Office.ListAsync },
		{ ParticipatingContactLink.ListAsync },
		{ ParticipatingContactRole.ListAsync },
		{ PracticeArea.ListAsync },
		{ RateClass.ListAsync },
		{ RateClassMatterOverride.ListAsync },
		{ RateClassMember.ListAsync },
		{ TimeActivity_V4.ListAsync },
		{ TimeActivity_V5.ListAsync },
		{ User.ListAsync },
		{ UserCategory.ListAsync },
	};
}
