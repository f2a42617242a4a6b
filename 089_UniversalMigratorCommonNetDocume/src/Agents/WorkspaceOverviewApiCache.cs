/*
 * Builds a string-keyed cache of container overviews by requesting one overview for each workspace
 * held in WorkspaceSearchApiCache.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class WorkspaceOverviewApiCache : ApiDictionaryCache<string, ContainerOverviewJson>
{
    public required WorkspaceSearchApiCache Cache { protected get; init; }

    protected override IEqualityComparer<string> GetIdsComparer() => EnvIdComparers.StringComparer;

    /// <summary>
    /// Requests run with concurrency taken from AgentConcurrency.WebRequests, and null responses
    /// are dropped rather than cached.
    /// </summary>
    protected override IAsyncEnumerable<ContainerOverviewJson> GetValuesAsync(ApiClient ApiClient) => this.Cache.SafeValues.ToAsyncEnumerable().ConvertAsync(x => ApiClient.Container.GetOverviewAsync(new EnvRequest { EnvId = x.EnvId }), () => AgentConcurrency.WebRequests).WhereIsNotNull();
}
