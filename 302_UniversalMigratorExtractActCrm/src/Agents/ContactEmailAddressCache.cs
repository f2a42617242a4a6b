/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and ContactEmailAddress, adding no
 * members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class ContactEmailAddressCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, ContactEmailAddress>
{
}
