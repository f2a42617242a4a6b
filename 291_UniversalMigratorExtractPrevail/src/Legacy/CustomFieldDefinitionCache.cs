/*
 * A string-keyed dictionary of CustomFieldDefinition values, bound to the LegacyDatabase type.
 */
namespace UniversalMigrator.Extract.Prevail.Legacy;

internal class CustomFieldDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, string, CustomFieldDefinition>;
