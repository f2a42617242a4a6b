/*
 * Holds AddressPhoneEmail_Type values under string keys, the same value type as
 * AddressPhoneEmail_TypeCache.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class ContactMethodCache : LegacyDatabaseDictionary<LegacyDatabase, string, AddressPhoneEmail_Type>
{
}
