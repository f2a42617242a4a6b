/*
 * Specializes LegacyDatabaseDictionary for Person values under string keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class PersonCache : LegacyDatabaseDictionary<LegacyDatabase, string, Person>
{
}
