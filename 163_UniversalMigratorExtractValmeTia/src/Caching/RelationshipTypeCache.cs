/*
 * Specializes LegacyDatabaseDictionary for RelationshipType values under string keys, adding no
 * members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class RelationshipTypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, RelationshipType>
{
}
