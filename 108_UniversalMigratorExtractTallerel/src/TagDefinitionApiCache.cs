/*
 * Lists the tag definitions of each cached organization and merges the per-organization result
 * streams.
 */
using System.Linq;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class TagDefinitionApiCache : ApiCache<long, TagDefinitionJson>
{
    public required OrganizationApiCache Organizations { protected get; init; }
    
    protected override IAsyncEnumerable<TagDefinitionJson> GetValuesAsync(ApiClient ApiClient) 
        => Organizations.Values
            .Select(x => (x, ApiClient.TagDefinition.ListAsync(x.Id)))
            .Select(x => x.Item2)
            .MergeAsync(Proposed_Concurrency: () => AgentConcurrency.WebRequests);
}
