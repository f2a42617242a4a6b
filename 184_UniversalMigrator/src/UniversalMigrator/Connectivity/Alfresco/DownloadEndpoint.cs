/*
 * Base for endpoints that fetch content into a TemporaryFile; DownloadAsync only forwards the
 * token to the subclass's DownloadInternalAsync.
 */
namespace UniversalMigrator.Connectivity.Alfresco;

public abstract class DownloadEndpoint : Endpoint
{
    public Task<TemporaryFile> DownloadAsync(CancellationToken Token = default)
    {
        return DownloadInternalAsync(Token);
    }

    protected abstract Task<TemporaryFile> DownloadInternalAsync(CancellationToken Token);
}
