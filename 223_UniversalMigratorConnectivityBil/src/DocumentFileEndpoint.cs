/*
 * Downloads one document's file through the authenticated builder and default sender into a
 * temporary file; it has no list of its own, so it derives from the plain Endpoint.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class DocumentFileEndpoint
    : Endpoint
{
    public Task<TemporaryFile?> DownloadAsync(long Id, CancellationToken Token = default)
    {
        return DownloadAsync($"{Id}", Token);
    }

    public async Task<TemporaryFile?> DownloadAsync(string Id, CancellationToken Token = default)
    {
        // The prefix ends with a slash and the postfix starts with the id.
        var Uri = PrefixUri("bill4time/download/document/", $"{Id}/file");

        var Builder = ApiClient.AuthenticatedBuilder
            .Uri(Uri);

        // The response is disposed when the method returns, after its body has been read into the
        // temporary file.
        using var Response = await GetResponseAsync(ApiClient.DefaultSender, Builder, Token).DefaultAwait();
        var Result = await Response.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();

        return Result;
    }
}
