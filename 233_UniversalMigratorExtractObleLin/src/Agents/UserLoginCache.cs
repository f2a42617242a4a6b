/*
 * Specializes LegacyDatabaseDictionary for UserLogin rows keyed by long, adding no members.
 */
using UniversalMigrator;
using UniversalMigrator.Extract.ObleLin.Legacy;

namespace UniversalMigrator.Extract.ObleLin.Agents;

class UserLoginCache : LegacyDatabaseDictionary<LegacyDatabase, long, UserLogin>
{

}
