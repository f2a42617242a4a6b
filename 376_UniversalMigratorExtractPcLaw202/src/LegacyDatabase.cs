/*
 * Supplies LegacyDatabaseBase with the readers of the legacy record types by returning, from
 * GetSources, a LegacyDatabaseInvokers collection filled with each record type's ListAsync method.
 */
using UniversalMigrator.Extract.PcLaw2021.Legacy;

namespace UniversalMigrator.Extract.PcLaw2021;

/// <summary>
/// The legacy database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Each brace pair calls the collection's Add with one ListAsync method group, so adding a
	/// record type takes one more entry here; every call builds a new collection.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ ActivityExpenseEntry.ListAsync },
		{ ActivityTemplate.ListAsync },
		{ ActivityTimeEntry.ListAsync },
		{ Contact.ListAsync },
		{ ContactAddress.ListAsync },
		{ ContactRole.ListAsync },
		{ ContactStatus.ListAsync },
		{ CustomFieldGroup.ListAsync },
		{ CustomFieldValue.ListAsync },
		{ Diary.ListAsync },
		{ DiaryCategory.ListAsync },
		{ DiaryParticipatingContact.ListAsync },
		{ DiaryParticipatingUser.ListAsync },
		{ Document.ListAsync },
		{ DocumentCategory.ListAsync },
		{ Invoice.ListAsync },
		{ InvoicePayment.ListAsync },
		{ Location.ListAsync },
		{ Matter.ListAsync },
		{ MatterAssociatedUser.ListAsync },
		{ MatterNote.ListAsync },
		{ MatterParticipatingContact.ListAsync },
		{ MatterTrustBalance.ListAsync },
		{ PracticeArea.ListAsync },
		{ User.ListAsync },
		{ UserLogin.ListAsync },
	};
}
