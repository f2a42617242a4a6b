/*
 * Specializes LegacyDatabaseDictionary for Location values under string keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class LocationCache : LegacyDatabaseDictionary<LegacyDatabase, string, Location>
{
}
