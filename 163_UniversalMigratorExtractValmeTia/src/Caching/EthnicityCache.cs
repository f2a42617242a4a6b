/*
 * Specializes LegacyDatabaseDictionary for Ethnicity values under string keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class EthnicityCache : LegacyDatabaseDictionary<LegacyDatabase, string, Ethnicity>
{
}
