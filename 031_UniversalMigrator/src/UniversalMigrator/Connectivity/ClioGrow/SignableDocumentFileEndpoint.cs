/*
 * Lists signable document files by walking pages and downloads either the draft or the completed
 * signed copy by Id. Draft downloads are sent at once. Signed downloads first pass a
 * sliding-window limiter that admits one request per ten seconds and queues the rest oldest first.
 * The limiter belongs to the instance, so separate endpoint instances do not share the throttle.
 */
using System.Threading.RateLimiting;

namespace UniversalMigrator.Connectivity.ClioGrow;

public class SignableDocumentFileEndpoint : Endpoint<SignableDocumentFileJson>
{
    /// <summary>
    /// Created once in the constructor; every signed download awaits a permit from it.
    /// </summary>
    private RateLimiter RateLimits1 { get; }

    public SignableDocumentFileEndpoint()
    {
        // The unbounded queue means waiting callers are never rejected; they wait in arrival
        // order. With five signed downloads started together, the fifth starts about forty seconds
        // after the first.
        var Options1 = new SlidingWindowRateLimiterOptions()
        {
            QueueProcessingOrder = QueueProcessingOrder.OldestFirst,
            PermitLimit = 1, // Max 1 request per window
            QueueLimit = int.MaxValue,
            AutoReplenishment = true,
            SegmentsPerWindow = 1, // No sub-division
            Window = TimeSpan.FromSeconds(10), // 10 second window
        };

        RateLimits1 = new SlidingWindowRateLimiter(Options1);
    }

    public override IAsyncEnumerable<SignableDocumentFileJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return GetQuery().AsItems(Token);
    }

    /// <summary>
    /// Not an override, because this class derives from Endpoint rather than PageEndpoint, but it
    /// builds the walker the same way.
    /// </summary>
    public ConcurrentPageWalker<long, SignableDocumentFileJson> GetQuery()
    {
        return GetPageWalker(Constants.V2ApiSignableDocumentFilesPath);
    }

    public Task<TemporaryFile?> DownloadAsync(long Id, CancellationToken Token = default)
    {
        // With no flag given, the completed signed copy is chosen, and so the rate-limited path.
        return DownloadAsync(Id, true, Token);
    }

    public Task<TemporaryFile?> DownloadAsync(long Id, bool IsComplete, CancellationToken Token = default)
    {
        // False picks the unthrottled draft download; true goes to the throttled signed download.
        if (IsComplete is false)
        {
            return DownloadDraftAsync(Id, Token);
        }
        else
        {
            return DownloadSignedAsync(Id, Token);
        }
    }

    public async Task<TemporaryFile?> DownloadDraftAsync(long Id, CancellationToken Token = default)
    {
        // The URL is the signed-document data prefix, the Id and the draft leaf on the shard's web
        // host.
        var Uri1 = ApiClient.Shard.WebHost.AbsoluteUri(Constants.V2ApiSignedDocumentFilesDataPath + Id + Constants.V2ApiSignedDocumentFilesPathDraft);

        return await GetFileAsync(ApiClient.DefaultSender, ApiClient.AuthenticatedBuilder, Uri1, Token);
    }

    // Note: Max 1 request every 10 seconds
    public async Task<TemporaryFile?> DownloadSignedAsync(long Id, CancellationToken Token = default)
    {
        // One permit is taken per call. A cancelled Token ends a queued wait by throwing instead
        // of sending the request.
        using var Lease1 = await RateLimits1.AcquireAsync(1, Token);

        var Uri1 = ApiClient.Shard.WebHost.AbsoluteUri(Constants.V2ApiSignedDocumentFilesDataPath + Id + Constants.V2ApiSignableDocumentFilesDataPathComplete);

        return await GetFileAsync(ApiClient.DefaultSender, ApiClient.AuthenticatedBuilder, Uri1, Token);
    }
}
