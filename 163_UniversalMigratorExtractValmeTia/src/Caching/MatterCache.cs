/*
 * Specializes LegacyDatabaseDictionary for Matter values under string keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, string, Matter>
{
}
