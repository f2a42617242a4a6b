/*
 * Wraps an IActivityEndpoint so the activity lookup by id and the date-range page fetch are each
 * handed, as a lambda, to the InvokeAsync inherited from AccountingEndpointThrottle. The class
 * holds no state of its own, and the constructor's Base is the only endpoint it calls. The
 * cancellation token is captured in the lambda and reaches only the wrapped call.
 */
using System;
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Fee;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ActivityEndpointThrottle(IActivityEndpoint Base)
    : AccountingEndpointThrottle<IActivityEndpoint>(Base), IActivityEndpoint
{
    public Task<ActivityDetailJson> GetAsync(string ActivityId, CancellationToken Token = default)
    {
        return InvokeAsync(() => Base.GetAsync(ActivityId, Token));
    }

    public Task<ImmutableArray<ActivityJson>?> GetPageAsync(DateTimeOffset FromDate, DateTimeOffset TillDate, CancellationToken Token = default)
    {
        return InvokeAsync(() => Base.GetPageAsync(FromDate, TillDate, Token));
    }
}
