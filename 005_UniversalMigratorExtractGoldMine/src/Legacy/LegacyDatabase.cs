using UniversalMigrator.Engine;

namespace UniversalMigrator.Extract.GoldMine.Legacy;

/// <summary>
/// The GoldMine database: the readers of the record types that the agents and caches list, and
/// the values of one custom field column.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ CalendarEntry.ListAsync },
		{ Contact1.ListAsync },
		{ ContactEmailAddress.ListAsync },
		{ ContactHistory.ListAsync },
		{ ContactNote.ListAsync },
		{ CustomFieldDefinition.ListAsync },
		{ CustomFieldView.ListAsync },
		{ PicklistOption.ListAsync },
		{ User.ListAsync },
	};

	/// <summary>
	/// The values that the contacts hold in one column of a table.
	/// </summary>
	public IAsyncEnumerable<ContactCustomFieldValue> ListContactCustomFieldValuesAsync(string Table, string Column, CancellationToken Token = default)
	{
		var Database = Connection.Optimize();

		return ContactCustomFieldValue.ListAsync(Database.ConnectionString, Database.ConnectionType, Table, Column, Token);
	}
}
