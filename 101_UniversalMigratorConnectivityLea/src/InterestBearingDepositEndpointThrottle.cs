/*
 * Sends interest bearing deposit lookups for a matter through AccountingEndpointThrottle's
 * InvokeAsync. It is handed a lambda that calls the wrapped endpoint with the matter id and token.
 */
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class InterestBearingDepositEndpointThrottle(IInterestBearingDepositEndpoint Base)
    : AccountingEndpointThrottle<IInterestBearingDepositEndpoint>(Base), IInterestBearingDepositEndpoint
{
    public Task<InterestBearingDepositResponseJson> GetAsync(string MatterId, CancellationToken Token = default)
    {
        return InvokeAsync(()
            => Base.GetAsync(MatterId, Token));
    }
}
