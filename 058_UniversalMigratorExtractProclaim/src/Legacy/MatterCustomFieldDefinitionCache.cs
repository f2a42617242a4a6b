/*
 * Legacy-database dictionary of MatterCustomFieldDefinition records keyed by long ids.
 */
namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal class MatterCustomFieldDefinitionCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, MatterCustomFieldDefinition>
{
}
