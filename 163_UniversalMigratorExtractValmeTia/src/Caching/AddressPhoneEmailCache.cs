/*
 * Specializes LegacyDatabaseDictionary for AddressPhoneEmail values under string keys, adding no
 * members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class AddressPhoneEmailCache : LegacyDatabaseDictionary<LegacyDatabase, string, AddressPhoneEmail>
{
}
