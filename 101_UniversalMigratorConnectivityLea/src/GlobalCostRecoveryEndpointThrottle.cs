/*
 * Sends global cost recovery detail lookups and date-range page requests through
 * AccountingEndpointThrottle's InvokeAsync, each as a lambda over the wrapped
 * IGlobalCostRecoveryEndpoint.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class GlobalCostRecoveryEndpointThrottle(IGlobalCostRecoveryEndpoint Base)
    : AccountingEndpointThrottle<IGlobalCostRecoveryEndpoint>(Base), IGlobalCostRecoveryEndpoint
{
    public Task<CostRecoveryDetailJson> GetAsync(string CostRecoveryId, CancellationToken Token = default)
    {
        return InvokeAsync(()
            => Base.GetAsync(CostRecoveryId, Token));
    }

    /// <summary>
    /// Unlike GetAsync, Token has no default here, so every caller must pass one. The two dates are
    /// forwarded as given, with no range check.
    /// </summary>
    public Task<ImmutableArray<GlobalCostRecoveryJson>?> GetPageAsync(DateTimeOffset FromDate, DateTimeOffset TillDate, CancellationToken Token)
    {
        return InvokeAsync(()
            => Base.GetPageAsync(FromDate, TillDate, Token));
    }
}
