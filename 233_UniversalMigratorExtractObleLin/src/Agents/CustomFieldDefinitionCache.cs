/*
 * Specializes LegacyDatabaseDictionary for CustomFieldDefinition rows keyed by long, adding no
 * members of its own.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class CustomFieldDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, long, CustomFieldDefinition>
{

}
