/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and Activity, adding no members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class ActivityCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, Activity>
{
}
