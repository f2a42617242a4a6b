/*
 * Forwards conflict report page requests, selected by row version and archive flag, to the wrapped
 * IConflictReportEndpoint through DefaultEndpointThrottle's InvokeAsync.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.ConflictCheck;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ConflictReportEndpointThrottle(IConflictReportEndpoint Base)
    : DefaultEndpointThrottle<IConflictReportEndpoint>(Base), IConflictReportEndpoint
{
    public Task<ImmutableArray<ConflictReportJson>?> GetPageAsync(long RowVersion, bool IsArchived, CancellationToken Token = default)
    {
        // RowVersion and IsArchived are captured unchanged, and the token reaches only the wrapped
        // call, not InvokeAsync.
        return InvokeAsync(() => Base.GetPageAsync(RowVersion, IsArchived, Token));
    }
}
