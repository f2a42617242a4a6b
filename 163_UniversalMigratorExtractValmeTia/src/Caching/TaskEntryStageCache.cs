/*
 * Caches legacy task entry stage records keyed by a string.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching
{
  internal class TaskEntryStageCache
    : LegacyDatabaseDictionary<LegacyDatabase, string, TaskEntryStage>
  {
  }
}
