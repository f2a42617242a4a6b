/*
 * Sends anticipated disbursement listing for a matter, and lookup of one disbursement by id,
 * through AccountingEndpointThrottle's InvokeAsync. Each call is a lambda that calls the wrapped
 * Base with the same arguments and token.
 */
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class AnticipatedDisbursementEndpointThrottle(IAnticipatedDisbursementEndpoint Base)
    : AccountingEndpointThrottle<IAnticipatedDisbursementEndpoint>(Base), IAnticipatedDisbursementEndpoint
{
    public Task<ListAnticipatedDisbursementResponseJson> ListAsync(string MatterId, CancellationToken Token = default)
    {
        // The token goes to the wrapped call inside the lambda, and InvokeAsync itself receives no
        // token.
        return InvokeAsync(()
            => Base.ListAsync(MatterId, Token));
    }

    public Task<GetAnticipatedDisbursementResponseJson> GetAsync(string Id, CancellationToken Token = default)
    {
        return InvokeAsync(()
            => Base.GetAsync(Id, Token));
    }
}
