/*
 * Specializes LegacyDatabaseDictionary for MatterStage values under string keys, adding no
 * members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class MatterStageCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterStage>
{
}
