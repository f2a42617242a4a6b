/*
 * Caches legacy address to postal contact relations keyed by a three-string tuple, and offers a
 * lookup view of the same rows keyed by address id.
 */
using System.Collections.Generic;
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching
{
  internal class AddressPostalContact_RelateCache
    : LegacyDatabaseDictionary<LegacyDatabase, (string, string, string tableString), AddressPostalContact_Relate>
  {
  }

  internal class AddressPostalContact_RelateCache_ByAddressId
    : AsyncLookup<string, AddressPostalContact_Relate>
  {
    public required AddressPostalContact_RelateCache Cache { protected get; init; }

    protected override string GetId ( AddressPostalContact_Relate Input )
      => Input.AddressId;

    /// <summary>
    /// Reads from the cache above, so the lookup sees the same rows.
    /// </summary>
    protected override IAsyncEnumerable<AddressPostalContact_Relate> GetValuesAsync ()
      => Cache;
 }
}
