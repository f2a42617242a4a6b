/*
 * Lists cost recovery templates through AccountingEndpointThrottle's InvokeAsync. The wrapped
 * ICostRecoveryTemplateEndpoint is reached only through the lambda passed there, which carries the
 * caller's cancellation token.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class CostRecoveryTemplateEndpointThrottle(ICostRecoveryTemplateEndpoint Base)
    : AccountingEndpointThrottle<ICostRecoveryTemplateEndpoint>(Base), ICostRecoveryTemplateEndpoint
{
    public Task<ImmutableArray<CostRecoveryTemplateJson>?> ListAsync(CancellationToken Token = default)
    {
        return InvokeAsync(() => Base.ListAsync(Token));
    }
}
