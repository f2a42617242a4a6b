/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and User, adding no members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, User>
{
}
