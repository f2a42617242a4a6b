/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and ActivityCompanyParticipant, adding no
 * members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class ActivityCompanyParticipantCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, ActivityCompanyParticipant>
{
}
