using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using JetBrains.Annotations;

namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// Handles blob downloads.
/// </summary>
public class BlobEndpoint : Endpoint
{
    /// <summary>
    /// Send a request to a URI and expect a binary response.
    /// </summary>
    /// <param name="Uri"></param>
    /// <param name="Token"></param>
    /// <returns>File in temporary file system.</returns>
    public async Task<TemporaryFile?> DownloadAsync([CanBeNull] string Uri, CancellationToken Token = default)
    {
        TemporaryFile? ret = null;

        if (Uri.IsNotBlank())
        {
            // The unauthenticated builder is used because the link fetched earlier is downloaded
            // directly.
            HttpResponseMessage response = await this.GetResponseAsync(this.ApiClient.DefaultSender, this.ApiClient.UnauthenticatedBuilder, Uri, Token);

            // Per its name, only a successful reply is turned into a temporary file.
            ret = await response.ReadSuccessAsTemporaryFileAsync(Token);
        }

        return ret;
    }

    /// <summary>
    /// Get blob reference and download a document.
    /// </summary>
    /// <param name="Id"></param>
    /// <param name="Token"></param>
    /// <returns>File in temporary file system.</returns>
    public async Task<TemporaryFile?> DownloadDocumentAsync(long? Id, CancellationToken Token = default)
    {
        // A null link from the lookup makes the download step return null without sending a
        // request.
        string? uri = await this.GetDocumentDownloadUriAsync(Id, Token);

        TemporaryFile? ret = await this.DownloadAsync(uri, Token);

        return ret;
    }

    /// <summary>
    /// Get blob reference and download a document.
    /// </summary>
    /// <param name="Id"></param>
    /// <param name="Token"></param>
    /// <returns>File in temporary file system.</returns>
    public async Task<TemporaryFile?> DownloadAttachmentAsync(long? Id, CancellationToken Token = default)
    {
        string? uri = await this.GetAttachmentDownloadUriAsync(Id, Token);

        TemporaryFile? ret = await this.DownloadAsync(uri, Token);

        return ret;
    }

    /// <summary>
    /// Send a request for a blobs URI.
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public async Task<string?> GetDocumentDownloadUriAsync(long? Id, CancellationToken Token = default)
    {
        string? ret = null;

        if (Id.HasValue)
        {
            long id = Id.GetValueOrDefault();

            // Ids of zero or below are rejected here, so no request goes out for them.
            if (id > 0)
            {
                // Documents are looked up with origin 2 and defaultDocument set to false.
                string uri = $"document/getdocument?id={Id}&origin=2&defaultDocument=false";

                uri = this.ApiClient.Shard.ApiHost1.AbsoluteUri(uri);

                ret = await this.GetDownloadUriAsync(uri, Token);
            }
        }

        return ret;
    }

    /// <summary>
    /// Send a request for a blobs URI.
    /// </summary>
    /// <param name="Id"></param>
    /// <returns></returns>
    public async Task<string?> GetAttachmentDownloadUriAsync(long? Id, CancellationToken Token = default)
    {
        string? ret = null;

        if (Id.HasValue)
        {
            long id = Id.GetValueOrDefault();

            if (id > 0)
            {
                // Attachments are looked up with origin 1 and no defaultDocument value.
                string uri = $"document/getdocument?id={Id}&origin=1";

                uri = this.ApiClient.Shard.ApiHost1.AbsoluteUri(uri);

                ret = await this.GetDownloadUriAsync(uri, Token);
            }
        }

        return ret;
    }

    /// <summary>
    /// Send a request for a blobs URI.
    /// </summary>
    /// <returns></returns>
    private async Task<string?> GetDownloadUriAsync([CanBeNull] string AbsoluteUri, CancellationToken Token = default)
    {
        string? ret = null;
        
        // A blank address returns null without sending a request.
        if (AbsoluteUri.IsNotBlank())
        {
            IHttpRequestMessageBuilder builder = this.ApiClient.AuthenticatedBuilder.HttpGet().Uri(AbsoluteUri);

            ret = await this.GetDownloadUriAsync(builder, Token);
        }

        return ret;
    }

    /// <summary>
    /// Send a request for a blobs URI.
    /// </summary>
    /// <returns></returns>
    private async Task<string?> GetDownloadUriAsync(IHttpRequestMessageBuilder Message, CancellationToken Token = default)
    {
        string? ret = null;

        HttpResponseMessage response = await this.GetResponseAsync(this.ApiClient.DefaultSender, Message, Token);
        // The reply body is the download link itself as plain text, not JSON.
        string input = await response.Content.ReadAsStringAsync(Token);

        if (response.IsSuccessStatusCode && input.IsNotBlank())
        {
            // The link comes URL-encoded, so it is decoded before use; a blank body stays null.
            ret = HttpUtility.UrlDecode(input);
        }

        return ret;
    }
}
