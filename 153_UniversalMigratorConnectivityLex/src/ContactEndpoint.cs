/*
 * Fetches all contacts with one authenticated GET to v3/contact on the shard's API host. The body
 * is read as a list response, and GetAllAsync returns only its data.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LexWorkplace;

public class ContactEndpoint : Endpoint<ContactJson>, IGetAllEndpoint<ContactJson>
{
    public Task<ImmutableArray<ContactJson>?> GetAllAsync(CancellationToken Token) => GetAllResponseAsync(Token).AsDataAsync();

    public async Task<ListResponseJson<ContactJson>?> GetAllResponseAsync(CancellationToken Token)
    {
        var uri = this.ApiClient.Shard.ApiHost.AbsoluteUri("v3/contact");
        var builder = this.ApiClient.AuthenticatedBuilder.HttpGet().Uri(uri);
        // Uses the client's default sender; no paging parameters are added, so the result is
        // whatever this one response holds.
        return await this.AcceptListResponseAsync<ContactJson>(this.ApiClient.DefaultSender, builder, Token);
    }
}
