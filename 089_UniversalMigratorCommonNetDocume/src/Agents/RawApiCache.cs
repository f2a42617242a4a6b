/*
 * Merges the active and deleted raw caches into one dictionary cache, so a cabinet's raw listing
 * covers items of both statuses.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class RawApiCache : RawCache
{
    public required RawApiCache_Active RawApiCache_Active { protected get; init; }
    public required RawApiCache_Deleted RawApiCache_Deleted { protected get; init; }

    protected override IAsyncEnumerable<RawJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson Cabinet)
    {
        // Active entries come before deleted ones. The client, cabinet id and cabinet are not used
        // here because both lists come from the sub-caches' SafeValues.
        return new[] { RawApiCache_Active.SafeValues, RawApiCache_Deleted.SafeValues }
            .SelectMany(x => x)
            .ToAsyncEnumerable();
    }
}
