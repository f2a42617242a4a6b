/*
 * Binds LegacyDatabaseDictionary to LegacyDatabase, Guid and ContactPostalAddress, adding no
 * members.
 */
using UniversalMigrator.Extract.ActCrm.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Agents;

internal class ContactPostalAddressCache : LegacyDatabaseDictionary<LegacyDatabase, Guid, ContactPostalAddress>
{
}
