/*
 * Lists the Elite record readers for the shared database base class. GetSources returns a
 * collection initializer that holds one ListAsync method group per record type.
 */
namespace UniversalMigrator.Extract.Elite.Legacy;

/// <summary>
/// The Elite database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// A new collection is built on every call. A record type whose ListAsync is not listed here is
	/// not among the sources this class supplies.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ ActivityTag.ListAsync },
		{ ActivityTagCategory.ListAsync },
		{ ArInvoiceRelatedMatter.ListAsync },
		{ ClientContact.ListAsync },
		{ ExpenseActivity.ListAsync },
		{ ExpenseActivityDescription.ListAsync },
		{ ExpenseActivityTemplate.ListAsync },
		{ Invoice.ListAsync },
		{ Ledger.ListAsync },
		{ LedgerType.ListAsync },
		{ Matter.ListAsync },
		{ MatterCodeSettings.ListAsync },
		{ MatterOrigination.ListAsync },
		{ MatterOriginationRole.ListAsync },
		{ MatterParticipatingRelatedPartyContact.ListAsync },
		{ MatterParticipatingRelatedPartyContactRole1.ListAsync },
		{ MatterParticipatingRelatedPartyContactRole2.ListAsync },
		{ Office.ListAsync },
		{ PracticeArea.ListAsync },
		{ RelatedPartyContact.ListAsync },
		{ RelatedPartyContactType.ListAsync },
		{ TimeActivity.ListAsync },
		{ TimeActivityDescription.ListAsync },
		{ TimeActivityTemplate.ListAsync },
		{ User.ListAsync },
		{ UserLogin.ListAsync },
		{ UserRate.ListAsync },
		{ VendorContact.ListAsync },
	};
}
