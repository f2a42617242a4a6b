/*
 * Three queries fan out from cached sites or groups. For each cached item they list its
 * containers, person members or group members through the API, then merge the per-item streams
 * into one. Only site containers get their own keyed cache here. Each query reads its source
 * cache's values when it runs, so that cache must be populated first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Alfresco;

namespace UniversalMigrator.Common.Alfresco.Caching;

public class SiteContainerApiQuery : ApiQuery<SiteContainerJson>
{
    public required SiteApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<SiteContainerJson> GetValuesAsync(ApiClient ApiClient, PersonJson User, CancellationToken Token)
    {
        // The concurrency limit is passed to MergeAsync as a delegate rather than a fixed value.
        return Cache.SafeValues.Select(x => ApiClient.ListSiteContainers(x.Id).GetQuery()).MergeAsync(() => AgentConcurrency.WebRequests);
    }
}

public class SiteContainerApiCache : AsyncDictionary<string, SiteContainerJson, SiteContainerJson>.FromQuery<SiteContainerApiQuery> { }

public class SitePersonApiQuery : ApiQuery<SitePersonJson>
{
    public required SiteApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<SitePersonJson> GetValuesAsync(ApiClient ApiClient, PersonJson User, CancellationToken Token)
    {
        return Cache.SafeValues.Select(x => ApiClient.ListSitePersonMembers(x.Id).GetQuery()).MergeAsync(() => AgentConcurrency.WebRequests);
    }
}

public class GroupMemberApiQuery : ApiQuery<GroupMemberJson>
{
    public required GroupApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<GroupMemberJson> GetValuesAsync(ApiClient ApiClient, PersonJson User, CancellationToken Token)
    {
        // Members are listed per group with no deduplication, so anyone in two groups appears
        // twice in the merged stream.
        return Cache.SafeValues.Select(x => ApiClient.ListGroupMembers(x.Id).GetQuery()).MergeAsync(() => AgentConcurrency.WebRequests);
    }
}
