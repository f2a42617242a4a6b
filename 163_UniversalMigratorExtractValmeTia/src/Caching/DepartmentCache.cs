/*
 * Specializes LegacyDatabaseDictionary for Department values under string keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class DepartmentCache : LegacyDatabaseDictionary<LegacyDatabase, string, Department>
{
}
