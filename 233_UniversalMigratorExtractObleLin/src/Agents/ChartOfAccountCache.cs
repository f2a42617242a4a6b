/*
 * Specializes LegacyDatabaseDictionary for ChartOfAccount rows keyed by long, adding no members.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class ChartOfAccountCache : LegacyDatabaseDictionary<LegacyDatabase, long, ChartOfAccount>
{

}
