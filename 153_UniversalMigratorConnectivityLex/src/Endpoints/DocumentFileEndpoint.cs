/*
 * Fetches one document's file data, including its version list, by document id. GetResponseAsync
 * sends an authenticated GET to a path on the shard's API host, with the id as a field, and
 * returns the whole item reply. GetAsync returns only the data from that reply.
 */
using System.Net.Http;

using UniversalMigrator.Connectivity.LexWorkplace.Requests;

namespace UniversalMigrator.Connectivity.LexWorkplace.Endpoints;

public class DocumentFileEndpoint : Endpoint
{
    public async Task<ItemResponseJson<DocumentFileResponseJson>> GetResponseAsync(long Id, CancellationToken Token = default)
    {
        // The id is passed as its decimal text, so id 42 is sent as "42".
        string Uri = ApiClient.Shard.ApiHost.AbsoluteUri(ApiPaths.DocumentFileGetPath, [
            (ApiFields.DocumentIdField, $"{Id}"),
        ]);

        IHttpRequestMessageBuilder Request = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(Uri)
            ;

        ItemResponseJson<DocumentFileResponseJson> Retval = await AcceptItemResponseAsync<DocumentFileResponseJson>(ApiClient.DefaultSender, Request, Token)
            .DefaultAwait()
            ;

        return Retval;
    }

    public Task<DocumentFileResponseJson> GetAsync(long Id, CancellationToken Token = default)
    {
        return GetResponseAsync(Id, Token)
            .AsDataAsync()
            ;
    }
}
