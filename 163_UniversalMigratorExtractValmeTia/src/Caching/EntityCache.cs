/*
 * Specializes LegacyDatabaseDictionary for Entity values under string keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class EntityCache : LegacyDatabaseDictionary<LegacyDatabase, string, Entity>
{
}
