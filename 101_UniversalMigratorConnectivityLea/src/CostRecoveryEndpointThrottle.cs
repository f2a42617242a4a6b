/*
 * Sends cost recovery lookups for a matter through AccountingEndpointThrottle's InvokeAsync. It
 * receives a lambda that calls the wrapped ICostRecoveryEndpoint with the matter id and the
 * caller's token.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Fee;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class CostRecoveryEndpointThrottle(ICostRecoveryEndpoint Base)
    : AccountingEndpointThrottle<ICostRecoveryEndpoint>(Base), ICostRecoveryEndpoint
{
    public Task<CostRecoveryResponseJson> GetAsync(string MatterId, CancellationToken Token = default)
    {
        return InvokeAsync(()
            => Base.GetAsync(MatterId, Token));
    }
}
