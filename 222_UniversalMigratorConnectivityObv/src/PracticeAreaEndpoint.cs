using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Obvano;

/// <summary>
///     Connects to the <c> /rest/practice-area </c> endpoint.
/// </summary>
public class PracticeAreaEndpoint : Endpoint<PracticeAreaJson>,
    IGetAllEndpoint<PracticeAreaJson>
{
    /// <summary>
    /// Fetches every practice area in one unpaged request.
    /// </summary>
    public Task<ImmutableArray<PracticeAreaJson>?> ListAsync(
        CancellationToken Token = new())
    {
        return GetListAsync<PracticeAreaJson>("rest/practice-area", null, Token);
    }
}
