using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/activity-type </c> endpoint.
/// </summary>
public class ActivityTypeEndpoint : Endpoint<ActivityTypeJson>, IGetAllEndpoint<ActivityTypeJson>
{
    /// <summary>
    /// Fetches every activity type in one unpaged request.
    /// </summary>
    public Task<ImmutableArray<ActivityTypeJson>?> ListAsync(
        CancellationToken Token = new())
    {
        return GetListAsync<ActivityTypeJson>("rest/activity-type", null, Token);
    }
}
