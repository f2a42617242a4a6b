/*
 * Fetches the contact custom field definitions with one authenticated GET against the shard's API
 * host and reads the JSON response into a nullable immutable array.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class ContactCustomFieldDefinitionEndpoint : Endpoint<ContactCustomFieldDefinitionJson>, IGetAllEndpoint<ContactCustomFieldDefinitionJson>
{
    public async Task<ImmutableArray<ContactCustomFieldDefinitionJson>?> GetAllAsync(CancellationToken Token = default)
    {
        String AbsoluteUri = ApiClient.Shard.ApiHost.AbsoluteUri(ContactCustomFieldDefinitionResources.Get);
        IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(AbsoluteUri);
        // No paging or filter values are added, so only one request is made.
        return await AcceptJsonAsync<ImmutableArray<ContactCustomFieldDefinitionJson>?>(ApiClient.DefaultSender, Builder, Token);
    }
}
