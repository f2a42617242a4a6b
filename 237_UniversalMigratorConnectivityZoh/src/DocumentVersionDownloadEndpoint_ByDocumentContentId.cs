using System.Net;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// The content of one version of a file, read from the region's download host.
/// </summary>
public class DocumentVersionDownloadEndpoint_ByDocumentContentId : Endpoint
{
    public required string DocumentContentId { get; init; }

    /// <summary>
    /// The version to read; blank reads the latest.
    /// </summary>
    public string? VersionNumber { get; init; }

    protected override string UriFragment()
        => $"v1/workdrive/download/{DocumentContentId}";

    /// <summary>
    /// Writes the version's content to a temporary file; null when the reply is not a success.
    /// </summary>
    public async Task<TemporaryFile?> DownloadAsync(CancellationToken Token = default)
    {
        var Uri = $"https://{ApiClient.Application.Shard.Host_Download}/{UriFragment()}";
        if (VersionNumber.IsNotBlank())
            Uri += $"?version={WebUtility.UrlEncode(VersionNumber)}";

        var Request = ApiClient.MessageBuilder
            .HttpGet()
            .Uri(Uri);

        using var Response = await ApiClient.MessageSender.SendAsync(Request, Token).DefaultAwait();
        return await Response.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
    }
}
