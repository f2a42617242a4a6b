/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and ActivityPersonParticipant, adding no
 * members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class ActivityPersonParticipantCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, ActivityPersonParticipant>
{
}
