/*
 * Specializes LegacyDatabaseDictionary for State rows keyed by long, adding no members.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class StateCache : LegacyDatabaseDictionary<LegacyDatabase, long, State>
{

}
