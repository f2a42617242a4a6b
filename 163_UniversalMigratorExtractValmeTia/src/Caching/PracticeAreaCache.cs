/*
 * Specializes LegacyDatabaseDictionary for PracticeArea values under string keys, adding no
 * members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class PracticeAreaCache : LegacyDatabaseDictionary<LegacyDatabase, string, PracticeArea>
{
}
