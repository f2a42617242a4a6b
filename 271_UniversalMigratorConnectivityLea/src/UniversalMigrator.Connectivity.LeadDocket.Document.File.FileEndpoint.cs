/*
 * Downloads a stored file by id through an authenticated GET to the download resource, using the
 * same address that GetInternalDownloadUrl builds, and returns the response body as a temporary
 * file.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class FileEndpoint : Endpoint
{
    /// <summary>
    /// The address that <see cref="DownloadAsync"/> reads a file from; null when no id is given.
    /// </summary>
    public String? GetInternalDownloadUrl(Int64? Id)
        => Id.HasValue ? ApiClient.Shard.ApiHost.AbsoluteUri($"{FileResources.Download}/{Id}") : null;

    public async Task<TemporaryFile?> DownloadAsync(Int64? Id, CancellationToken Token = default)
    {
        TemporaryFile? TemporaryFile = null;

        // A null id skips the request, so null is returned.
        if (Id.HasValue)
        {
            String AbsoluteUri = ApiClient.Shard.ApiHost.AbsoluteUri($"{FileResources.Download}/{Id}");
            IHttpRequestMessageBuilder Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(AbsoluteUri);

            // The using block disposes the response once its body has been read into the temporary
            // file.
            using(HttpResponseMessage Response = await GetResponseAsync(ApiClient.DefaultSender, Builder, Token))
                TemporaryFile = await Response.ReadSuccessAsTemporaryFileAsync(Token);
        }

        return TemporaryFile;
    }
}
