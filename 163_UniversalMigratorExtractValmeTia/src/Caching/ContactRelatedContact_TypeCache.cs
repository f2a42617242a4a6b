/*
 * Specializes LegacyDatabaseDictionary for ContactRelatedContact_Type values under string keys,
 * adding no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class ContactRelatedContact_TypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, ContactRelatedContact_Type>
{
}
