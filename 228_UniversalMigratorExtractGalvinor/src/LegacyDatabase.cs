/*
 * Registers the list function of each legacy record type with LegacyDatabaseBase; Agent reads
 * records through LegacyDb.ListAsync<TData> for its own record type.
 */
using UniversalMigrator.Extract.Galvinor.Legacy;

namespace UniversalMigrator.Extract.Galvinor;

internal class LegacyDatabase : LegacyDatabaseBase
{

	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ ActivityEntry.ListAsync },
		{ CalendarCode.ListAsync },
		{ CalendarDescription.ListAsync },
		{ CalendarEntry.ListAsync },
		{ ChartOfAccount.ListAsync },
		{ Client.ListAsync },
		{ Code.ListAsync },

		{ Contact.ListAsync },
		{ Code.ListAsync },

		{ CustomFieldDefinition.ListAsync },
		{ ArTransaction.ListAsync },
		{ Matters.ListAsync },
	};


}
