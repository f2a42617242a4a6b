/*
 * Caches legacy matter client records keyed by a string, with a lookup over those cached rows
 * keyed by matter id.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching
{
  internal class MatterClientCache
    : LegacyDatabaseDictionary<LegacyDatabase, string, MatterClient>
  {
  }

  /// <summary>   Provides memory-cached "Matter Client" objects. </summary>
  internal class MatterClientCache_ByMatterId
    : AsyncLookup<string, MatterClient>
  {
    public required MatterClientCache Cache { protected get; init; }

    /// <summary>
    /// The key comes from each record's matter id, not from the cache's own key.
    /// </summary>
    protected override string GetId ( MatterClient Input )
      => Input.MatterId;

    protected override IAsyncEnumerable<MatterClient> GetValuesAsync ()
      => Cache;
  }

}
