/*
 * Retrieves expenses through one authenticated GET on the shard's API host and deserializes the
 * JSON response into a nullable immutable array; no paging or filter values are sent.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class ExpenseEndpoint : Endpoint<ExpenseJson>, IGetAllEndpoint<ExpenseJson>
{
    public async Task<ImmutableArray<ExpenseJson>?> GetAllAsync(CancellationToken Token = default)
    {
        String AbsoluteUri = ApiClient.Shard.ApiHost.AbsoluteUri(ExpenseResources.Get);
        IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(AbsoluteUri);
        return await AcceptJsonAsync<ImmutableArray<ExpenseJson>?>(ApiClient.DefaultSender, Builder, Token);
    }
}
