using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/activity-code </c> endpoint.
/// </summary>
public class ActivityCodeEndpoint : Endpoint<ActivityCodeJson>, IGetAllEndpoint<ActivityCodeJson>
{
    /// <summary>
    /// Fetches every activity code in one unpaged request.
    /// </summary>
    public Task<ImmutableArray<ActivityCodeJson>?> ListAsync(
        CancellationToken Token = new())
    {
        return GetListAsync<ActivityCodeJson>("rest/activity-code", null, Token);
    }
}
