/*
 * Registers the reader of every FilePro record type with the base class. Each { X.ListAsync }
 * entry in the collection initializer becomes one Add call on LegacyDatabaseInvokers, which
 * converts the method group to whatever delegate Add accepts.
 */
namespace UniversalMigrator.Extract.FilePro.Legacy;

/// <summary>
/// The FilePro database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	/// <summary>
	/// Builds a new set on every call; the entries are kept in alphabetical order by record type.
	/// </summary>
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ BankAccount.ListAsync },
		{ CalendarEntry.ListAsync },
		{ CalendarEntryCategory.ListAsync },
		{ Contact.ListAsync },
		{ ContactCategory.ListAsync },
		{ Court.ListAsync },
		{ Creditor.ListAsync },
		{ DocumentCategory.ListAsync },
		{ DocumentFile.ListAsync },
		{ DocumentFileVersion.ListAsync },
		{ DocumentFolder.ListAsync },
		{ ExpenseEntry.ListAsync },
		{ ExpenseEntryTemplate.ListAsync },
		{ Invoice.ListAsync },
		{ Matter.ListAsync },
		{ MatterCustomField.ListAsync },
		{ MatterNote.ListAsync },
		{ MatterRelatedContact.ListAsync },
		{ MatterType.ListAsync },
		{ PracticeArea.ListAsync },
		{ TaskEntry.ListAsync },
		{ TimeEntry.ListAsync },
		{ TimeEntryTemplate.ListAsync },
		{ TrustAccount.ListAsync },
		{ User.ListAsync },
	};
}
