/*
 * Specializes LegacyDatabaseDictionary for ChartOfAccountCategory rows keyed by long, adding no
 * members of its own.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class ChartOfAccountCategoryCache : LegacyDatabaseDictionary<LegacyDatabase, long, ChartOfAccountCategory>
{

}
