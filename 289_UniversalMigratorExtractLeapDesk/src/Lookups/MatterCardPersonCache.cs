/*
 * Turns the cached resync package's data into the matter-card-person lookup, and gives null when
 * the package holds no data.
 */
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.MatterCardPersonList;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterCardPersonCache : ResyncPackageCacheItem<SyncLookup>
{
    protected override async Task<SyncLookup?> GetValueAsync()
        => ResyncPackage.Data
            ?.DeserializeMatterCardPersonLookup();
}
