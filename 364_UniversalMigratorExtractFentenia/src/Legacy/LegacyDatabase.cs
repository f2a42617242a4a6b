/*
 * Hands LegacyDatabaseBase the ListAsync reader of each legacy record type, each given as a method
 * group.
 */
namespace UniversalMigrator.Extract.FenteniaCloud.Legacy;

/// <summary>
/// The Fentenia database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// The collection initializer calls Add once per entry, so each ListAsync must fit an Add
	/// overload of LegacyDatabaseInvokers, and a new record type needs its own line here.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ CalendarEntryOutlookItem.ListAsync },
		{ ContactOutlookItem.ListAsync },
		{ DocumentCategory.ListAsync },
		{ DocumentItem.ListAsync },
		{ ExpenseActivity.ListAsync },
		{ ExpenseActivityTemplate.ListAsync },
		{ Invoice.ListAsync },
		{ InvoicePayment.ListAsync },
		{ Matter.ListAsync },
		{ MatterParticipatingContact.ListAsync },
		{ MatterParticipatingContactRole.ListAsync },
		{ MatterStage.ListAsync },
		{ Note.ListAsync },
		{ Office.ListAsync },
		{ PhoneCommunication.ListAsync },
		{ PhoneCommunicationParticipatingContact.ListAsync },
		{ PracticeArea.ListAsync },
		{ TaskEntry.ListAsync },
		{ TimeActivity.ListAsync },
		{ TimeActivityTemplate.ListAsync },
		{ User.ListAsync },
	};
}
