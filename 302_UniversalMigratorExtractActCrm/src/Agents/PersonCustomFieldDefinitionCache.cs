/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and PersonCustomFieldDefinition, adding
 * no members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class PersonCustomFieldDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, PersonCustomFieldDefinition>
{
}
