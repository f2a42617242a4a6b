/*
 * Lists the custom project types of each cached organization and merges the per-organization
 * result streams.
 */
using System.Linq;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class CustomProjectTypeApiCache : ApiCache<long, CustomProjectTypeJson>
{
    public required OrganizationApiCache Organizations { protected get; init; }
    
    protected override IAsyncEnumerable<CustomProjectTypeJson> GetValuesAsync(ApiClient ApiClient) 
        => Organizations.Values
            .Select(x => (x, ApiClient.CustomProjectType.ListAsync(x.Id)))
            .Select(x => x.Item2)
            .MergeAsync(Proposed_Concurrency: () => AgentConcurrency.WebRequests);
}
