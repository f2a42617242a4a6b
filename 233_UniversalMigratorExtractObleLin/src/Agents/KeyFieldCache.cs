/*
 * Specializes LegacyDatabaseDictionary for KeyField rows keyed by long, adding no members.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class KeyFieldCache : LegacyDatabaseDictionary<LegacyDatabase, long, KeyField>
{

}
