using UniversalMigrator.Extract.LawLogix.Legacy;

namespace UniversalMigrator.Extract.LawLogix;

/// <summary>
/// The LawLogix database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ AddressPhone.ListAsync },
		{ AddressPostal.ListAsync },
		{ CalendarEntry.ListAsync },
		{ CalendarEntryCategory.ListAsync },
		{ Client.ListAsync },
		{ Communication.ListAsync },
		{ ContactRelatedContact.ListAsync },
		{ DocumentCategory.ListAsync },
		{ DocumentFile.ListAsync },
		{ Matter.ListAsync },
		{ MatterNote.ListAsync },
		{ Process.ListAsync },
		{ TaskEntry.ListAsync },
		{ User.ListAsync },
	};
}
