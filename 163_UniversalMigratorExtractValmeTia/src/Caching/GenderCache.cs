/*
 * Specializes LegacyDatabaseDictionary for Gender values under string keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class GenderCache : LegacyDatabaseDictionary<LegacyDatabase, string, Gender>
{
}
