/*
 * Specializes LegacyDatabaseDictionary for AddressPhoneEmail_Type values under string keys, adding
 * no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class AddressPhoneEmail_TypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, AddressPhoneEmail_Type>
{
}
