using UniversalMigrator.Connectivity.CloudLex;

namespace UniversalMigrator.Common.CloudLex.Caching;

/// <summary>
/// Cached query for all participating users for every cached matter.
/// </summary>
/// <example>
/// <code>
/// using var apiClient = new ApiClient(new(Host: "tenant.example"));
/// MatterSummaryApiCache matterCache = new() { ApiClient = apiClient };
///
/// MatterParticipatingUserApiQuery query = new() { Cache = matterCache };
///
/// await foreach (MatterParticipatingUserListJson item in query)
/// {
///     Console.WriteLine(item.MatterKey);
/// }
/// </code>
/// </example>
public class MatterParticipatingUserApiQuery : ApiQuery<MatterParticipatingUserListJson>
{
    /// <summary>
    /// Gets or sets the matter cache to enumerate.
    /// </summary>
    public required MatterSummaryApiCache Cache { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<MatterParticipatingUserListJson> GetValuesAsync(ApiClient ApiClient, UserJson User, CancellationToken Token)
    {
        // Each cached matter's participating users are fetched concurrently, capped by the shared
        // web-request concurrency limit, which is read through a delegate each time. Matters whose
        // request returns null are dropped, so a matter may yield no item at all.
        var values = Cache
            .ConvertAsync(
                x => ApiClient.MatterParticipatingUser(x.Id).GetAsync(),
                () => UniversalMigrator.Agents.AgentConcurrency.WebRequests)
            .WhereIsNotNull();

        // Results come back as requests complete rather than in cache order, so callers must not
        // rely on position.
        await foreach (MatterParticipatingUserListJson value in values.DefaultAwait())
            yield return value;
    }
}
