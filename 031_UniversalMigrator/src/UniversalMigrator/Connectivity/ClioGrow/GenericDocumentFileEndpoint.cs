/*
 * Reads the generic document files of one matter as a MatterJson, and downloads a file from a
 * given URL into a temporary file through the authenticated sender.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class GenericDocumentFileEndpoint : Endpoint
{
    public async Task<MatterJson?> ListAsync(SlugJson<MatterJson> MatterId, CancellationToken Token = default)
    {
        // The URL is the matter item path, then the matter's slug, then the generic document files
        // suffix.
        var Response1 = await GetJsonItemAsync<MatterJson>(Constants.V2ApiMatterItemPath + MatterId.Slug + Constants.V2ApiGenericDocumentFilesPath, Token);

        if (Response1 is not null)
        {
            // The copy is stamped with the caller's matter Id and Slug, so the returned record
            // carries the caller's identity whatever the response held in those fields.
            Response1 = Response1 with
            {
                Id = MatterId.Id,
                Slug = MatterId.Slug,
            };
        }

        return Response1;
    }

    public async Task<TemporaryFile?> DownloadAsync(string Url, CancellationToken Token = default)
    {
        TemporaryFile? Response1 = null;

        // A blank URL skips the request and returns null.
        if (Url.IsNotBlank())
        {
            Response1 = await (await GetResponseAsync(ApiClient.DefaultSender, ApiClient.AuthenticatedBuilder, Url, Token)).ReadSuccessAsTemporaryFileAsync(Token);
        }

        return Response1;
    }
}
