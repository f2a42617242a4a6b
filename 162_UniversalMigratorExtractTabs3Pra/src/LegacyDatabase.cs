/*
 * Supplies the Tabs3 PracticeMaster record readers by overriding GetSources. Each braced entry
 * passes one record type's static ListAsync to the invokers collection's Add.
 */
namespace UniversalMigrator.Extract.Tabs3PracticeMaster;

/// <summary>
/// The Tabs3 PracticeMaster database: the readers of the record types that the agents and caches
/// list.
/// </summary>
internal class LegacyDatabase : System.Threading.Tasks.LegacyDatabaseBase
{
	/// <summary>
	/// Each Legacy.X resolves to the Legacy namespace beneath this one, where records such as
	/// Matter and PracticeArea are declared. A fresh collection is built on every call.
	/// </summary>
	protected override System.Threading.Tasks.LegacyDatabaseInvokers GetSources() => new()
	{
		{ Legacy.ActivityExpense.ListAsync },
		{ Legacy.ActivityTemplate.ListAsync },
		{ Legacy.ActivityTime.ListAsync },
		{ Legacy.BillToAddress.ListAsync },
		{ Legacy.CalendarEntryCategory.ListAsync },
		{ Legacy.Communication.ListAsync },
		{ Legacy.Contact.ListAsync },
		{ Legacy.ContactCategory.ListAsync },
		{ Legacy.ContactCategoryParticipatingContact.ListAsync },
		{ Legacy.DocumentCategory.ListAsync },
		{ Legacy.DocumentFile.ListAsync },
		{ Legacy.EventEntry.ListAsync },
		{ Legacy.Location.ListAsync },
		{ Legacy.Matter.ListAsync },
		{ Legacy.PracticeArea.ListAsync },
		{ Legacy.TaskCategory.ListAsync },
		{ Legacy.TextSnippet.ListAsync },
		{ Legacy.User.ListAsync },
	};
}
