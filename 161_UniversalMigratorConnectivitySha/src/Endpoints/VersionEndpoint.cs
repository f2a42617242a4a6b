/*
 * Lists the versions of one item, addressed by ListId and Id. It also downloads a chosen version's
 * content into a temporary file through an authenticated GET.
 */
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Sharepoint.Endpoints;
public class VersionEndpoint : Endpoint<VersionJson>
{
    public required string ListId { get; init; }
    public required string Id { get; init; }

    protected override IAsyncEnumerable<T> ListInternalAsync<T>(CancellationToken Token)
    {
        string Uri = AbsoluteUri($"{EndpointPath.BeforeListId}{ListId}{EndpointPath.AfterListId}{Id}{EndpointPath.AfterId}");
        return ListInternalAsync<T>(Uri, Token);
    }

    public async Task<TemporaryFile> DownloadAsync(long VersionId, bool IsCurrentVersion, CancellationToken Token = default)
    {
        string Uri = AbsoluteUri($"{EndpointPath.BeforeListId}{ListId}{EndpointPath.AfterListId}{Id}{EndpointPath.OpenVersion}{VersionId}{EndpointPath.AfterVersionId}");
        // The current version uses a separate path, and VersionId is ignored in that case.
        if (IsCurrentVersion)
            Uri = AbsoluteUri($"{EndpointPath.BeforeListId}{ListId}{EndpointPath.AfterListId}{Id}{EndpointPath.OpenCurrentVersion}");

        var Builder = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(Uri)
            ;
        HttpResponseMessage Response = await ApiClient.JsonSender.SendAsync(Builder, Token);
        // The body is read into a temporary file rather than deserialized, even though the request
        // goes through the JSON sender.
        return await Response.ReadSuccessAsTemporaryFileAsync(Token);
    }

    public Task<TemporaryFile> DownloadAsync(VersionJson Input, CancellationToken Token = default)
        => DownloadAsync(Input.VersionId, Input.IsCurrentVersion, Token);
}
