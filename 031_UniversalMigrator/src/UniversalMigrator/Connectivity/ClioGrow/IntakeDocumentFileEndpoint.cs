/*
 * Lists intake document files by walking pages from the intake document files API path. Each file
 * is downloaded by its numeric Id from the shard's web host rather than from the API path.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class IntakeDocumentFileEndpoint : PageEndpoint<long, IntakeDocumentFileJson>
{
    public override IAsyncEnumerable<IntakeDocumentFileJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return GetQuery().AsItems(Token);
    }

    public override ConcurrentPageWalker<long, IntakeDocumentFileJson> GetQuery()
    {
        return GetPageWalker(Constants.V2ApiIntakeDocumentFilesPath);
    }

    public async Task<TemporaryFile?> DownloadAsync(long Id, CancellationToken Token = default)
    {
        // Builds the URL on the web host as prefix, Id, then download leaf; for example, Id 42
        // gives prefix + "42" + leaf.
        var Uri1 = ApiClient.Shard.WebHost.AbsoluteUri(Constants.V2DxIntakeDocumentFilesWebPath + Id + Constants.V2DxIntakeDocumentFilesWebPathLeafDownload);

        // No blank check is made; a request is always sent for the given Id.
        return await (await GetResponseAsync(ApiClient.DefaultSender, ApiClient.AuthenticatedBuilder, Uri1, Token)).ReadSuccessAsTemporaryFileAsync(Token);
    }
}
