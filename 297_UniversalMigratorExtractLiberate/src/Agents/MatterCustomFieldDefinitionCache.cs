/*
 * Cache of matter custom field definitions keyed by a string and long pair.
 */
namespace UniversalMigrator.Extract.Liberate.Agents;

internal class MatterCustomFieldDefinitionCache
	: LegacyDatabaseDictionary<LegacyDatabase, (string, long), MatterCustomFieldDefinition>;
