/*
 * Registers the ListAsync reader of each source record type in one LegacyDatabaseInvokers
 * collection and returns it to LegacyDatabaseBase through GetSources. The Legacy alias names the
 * record types' namespace, so every entry is written as Legacy.Type, and a type from another
 * namespace stands out.
 */
using Legacy = UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert;

/// <summary>
/// The source database's tables: each record type with the reader that lists its rows.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each entry is a method group that the collection initializer adds. The list is alphabetical.
	/// Document files, their streams and their versions are three separate readers, and so are the
	/// two pick-list item levels, so each needs its own entry.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ Legacy.ActivityTagActivity.ListAsync },
		{ Legacy.ActivityTagActivitySet.ListAsync },
		{ Legacy.ActivityTagCost.ListAsync },
		{ Legacy.ActivityTagPhase.ListAsync },
		{ Legacy.ActivityTagTask.ListAsync },
		{ Legacy.ActivityTagTaskSet.ListAsync },
		{ Legacy.ActivityTagTemplate.ListAsync },
		{ Legacy.Calendar.ListAsync },
		{ Legacy.Client.ListAsync },
		{ Legacy.Contact.ListAsync },
		{ Legacy.ContactAddress.ListAsync },
		{ Legacy.ContactAddressType.ListAsync },
		{ Legacy.ContactMatterNote.ListAsync },
		{ Legacy.DocumentFile.ListAsync },
		{ Legacy.DocumentFileStream.ListAsync },
		{ Legacy.DocumentFileVersion.ListAsync },
		{ Legacy.ExpenseActivity.ListAsync },
		{ Legacy.ExpenseActivityNote.ListAsync },
		{ Legacy.ExpenseActivityTemplate.ListAsync },
		{ Legacy.Invoice.ListAsync },
		{ Legacy.InvoiceRelatedContact.ListAsync },
		{ Legacy.InvoiceRelatedMatter.ListAsync },
		{ Legacy.InvoiceTransaction.ListAsync },
		{ Legacy.Matter.ListAsync },
		{ Legacy.MatterParticipatingContact.ListAsync },
		{ Legacy.MatterParticipatingContactRelationship.ListAsync },
		{ Legacy.MatterStage.ListAsync },
		{ Legacy.ParticipantType.ListAsync },
		{ Legacy.PersonContactDetails.ListAsync },
		{ Legacy.PickList.ListAsync },
		{ Legacy.PickListItem1.ListAsync },
		{ Legacy.PickListItem2.ListAsync },
		{ Legacy.PracticeArea.ListAsync },
		{ Legacy.Rank.ListAsync },
		{ Legacy.RateClass.ListAsync },
		{ Legacy.TaskEntry.ListAsync },
		{ Legacy.TaskEntryAssignedToUser.ListAsync },
		{ Legacy.TaskEntryDetail.ListAsync },
		{ Legacy.TimeActivity.ListAsync },
		{ Legacy.TimeActivityNote.ListAsync },
		{ Legacy.TransactionType.ListAsync },
		{ Legacy.User.ListAsync },
		{ Legacy.UserRank.ListAsync },
		{ Legacy.Vendor.ListAsync },
	};
}
