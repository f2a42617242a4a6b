using UniversalMigrator.Engine;
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm;

/// <summary>
/// The contact database: the readers of the record types that the agents and caches list.
/// </summary>
internal class LegacyDatabase : LegacyDatabaseBase
{
	protected override LegacyDatabaseInvokers GetSources() => new()
	{
		{ CompanyNote.ListAsync },
		{ ContactEmailAddress.ListAsync },
		{ ContactPhoneNumber.ListAsync },
		{ ContactPostalAddress.ListAsync },
		{ Note.ListAsync },
		{ Person.ListAsync },
		{ PersonCustomFieldDefinition.ListAsync },
		{ PersonNote.ListAsync },
		{ Picklist.ListAsync },
		{ PicklistItem.ListAsync },
		{ User.ListAsync },
	};

	/// <summary>
	/// The values that the persons hold in the column of one custom field definition.
	/// </summary>
	public IAsyncEnumerable<PersonCustomFieldValue> ListPersonCustomFieldValuesAsync(Guid CustomFieldDefinitionId, string Table, string Column, CancellationToken Token = default)
	{
		var Database = Connection.Optimize();

		return PersonCustomFieldValue.ListAsync(Database.ConnectionString, Database.ConnectionType, CustomFieldDefinitionId, Table, Column, Token);
	}
}
