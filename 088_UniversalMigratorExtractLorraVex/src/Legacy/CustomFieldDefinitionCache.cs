/*
 * Dictionary of MatterCustomFieldDefinition values keyed by string, bound to LegacyDatabase.
 */
namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	class CustomFieldDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterCustomFieldDefinition>
	{
		public CustomFieldDefinitionCache()
		{ }
	}
}
