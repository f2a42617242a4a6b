/*
 * Fetches the matter custom field definitions with one authenticated GET against the shard's API
 * host and reads the JSON response into a nullable immutable array.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class MatterCustomFieldDefinitionEndpoint : Endpoint<MatterCustomFieldDefinitionJson>, IGetAllEndpoint<MatterCustomFieldDefinitionJson>
{
    public async Task<ImmutableArray<MatterCustomFieldDefinitionJson>?> GetAllAsync(CancellationToken Token = default)
    {
        String AbsoluteUri = ApiClient.Shard.ApiHost.AbsoluteUri(MatterCustomFieldDefinitionResources.Get);
        IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(AbsoluteUri);
        // No paging or filter values are added, so only one request is made.
        return await AcceptJsonAsync<ImmutableArray<MatterCustomFieldDefinitionJson>?>(ApiClient.DefaultSender, Builder, Token);
    }
}
