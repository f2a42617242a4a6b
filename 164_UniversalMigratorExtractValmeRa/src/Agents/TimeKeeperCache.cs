/*
 * A LegacyDatabaseDictionary of TimeKeeper records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class TimeKeeperCache : LegacyDatabaseDictionary<LegacyDatabase, long, TimeKeeper>
{
}
