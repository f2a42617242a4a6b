/*
 * Wraps an IActivityTemplateEndpoint under DefaultEndpointThrottle. The template list request is
 * put in a lambda and handed to InvokeAsync, so the wrapped endpoint is called only when that
 * delegate runs.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ActivityTemplateEndpointThrottle(IActivityTemplateEndpoint Base)
    : DefaultEndpointThrottle<IActivityTemplateEndpoint>(Base), IActivityTemplateEndpoint
{
    public Task<ImmutableArray<ActivityTemplateJson>?> ListAsync(CancellationToken Token = default)
    {
        return InvokeAsync(() => Base.ListAsync(Token));
    }
}
