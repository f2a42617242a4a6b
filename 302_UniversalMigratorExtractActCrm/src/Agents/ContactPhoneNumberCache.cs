/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and ContactPhoneNumber, adding no
 * members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class ContactPhoneNumberCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, ContactPhoneNumber>
{
}
