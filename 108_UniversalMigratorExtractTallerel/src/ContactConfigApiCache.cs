/*
 * Fetches one contact configuration per cached organization, keyed by its OrgId, and drops
 * organizations whose request returns null.
 */
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Extract.Tallerel.Agents;

internal class ContactConfigApiCache : ApiCache<long, ContactConfigJson>
{
    public required OrganizationApiCache Organizations { protected get; init; }

    protected override long GetId(ContactConfigJson Input) => Input.OrgId;
    
    protected override IAsyncEnumerable<ContactConfigJson> GetValuesAsync(ApiClient ApiClient) 
        => Organizations.Values
            .ToAsyncEnumerable()
            .ConvertAsync(x => ApiClient.ContactConfig.GetAsync(x.Id), Proposed_Concurrency: () => AgentConcurrency.WebRequests)
            .WhereIsNotNull();
}
