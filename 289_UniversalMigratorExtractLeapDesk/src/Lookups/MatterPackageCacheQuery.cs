/*
 * Exposes the cached content packages as a stream of deserialized Sync records for querying.
 */
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterPackageCacheQuery : AsyncQuery<Sync>
{
    public required MatterPackageCache Cache { protected get; init; }

    /// <summary>
    /// Packages that deserialize to null are skipped; the pipeline runs synchronously over
    /// SafeValues and is only wrapped as async at the end.
    /// </summary>
    protected override IAsyncEnumerable<Sync> GetValuesAsync(CancellationToken Token)
        => Cache.SafeValues
            .Select(x => x.DeserializeMatterPackage())
            .WhereIsNotNull()
            .ToAsyncEnumerable();
}
