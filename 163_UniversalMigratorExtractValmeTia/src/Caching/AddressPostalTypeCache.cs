/*
 * Specializes LegacyDatabaseDictionary for AddressPostal_Type values under string keys, adding no
 * members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class AddressPostalTypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, AddressPostal_Type>
{
}
