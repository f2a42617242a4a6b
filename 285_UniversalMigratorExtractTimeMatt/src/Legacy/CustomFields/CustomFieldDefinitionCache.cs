/*
 * Loads custom field definitions from the legacy database by listing the property configuration
 * stored in the table named by the preference cache.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.TimeMatters.Legacy;
using UniversalMigrator.Extract.TimeMatters.Legacy.Entities;
using UniversalMigrator.Extract.TimeMatters.Legacy.Readers;
using CustomFieldDefinition = UniversalMigrator.Extract.TimeMatters.Legacy.CustomFieldDefinition;
namespace UniversalMigrator.Extract.TimeMatters.Legacy.CustomFields;

internal class CustomFieldDefinitionCache : LegacyDatabaseArray<LegacyDatabase, CustomFieldDefinition>
{
	public required PreferenceCache Preferences { protected get; init; }
	protected override IAsyncEnumerable<CustomFieldDefinition> GetValuesAsync()
	{
		// PropertyTable is read only when values are fetched, and it stays an empty string until
		// the preference cache's InitializeAsync has run.
		return LegacyDb.ListPropertyConfigAsync(Preferences.PropertyTable);
	}
}
