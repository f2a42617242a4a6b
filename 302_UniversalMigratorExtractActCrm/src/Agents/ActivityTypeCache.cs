/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and ActivityType, adding no members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class ActivityTypeCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, ActivityType>
{
}
