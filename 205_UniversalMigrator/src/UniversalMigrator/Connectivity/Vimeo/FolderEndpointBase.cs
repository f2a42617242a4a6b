/*
 * Lists the contents of a Vimeo folder listing one page at a time. Subclasses supply only the
 * request path and pass it to the protected string overload. That overload adds page and page-size
 * query parameters, sends an authenticated GET and flattens each container into its items. The
 * public GetPageAsync overloads take a zero-based page and shift it by ApiLimits.FirstPage, and
 * GetQueryAsync drives them through a ConcurrentPageWalker.
 */
using System;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Vimeo;

public abstract class FolderEndpointBase : Endpoint
{
    protected abstract Task<ImmutableArray<FolderItemJson>> GetPageInternalAsync(long Page,  long Take, System.Threading.CancellationToken Token);
    
    public required long UserId { get; init; }

    /// <summary>
    /// Builds a new walker on each call. Items are keyed by runtime type plus Id, so a folder and a
    /// video that share a numeric Id stay distinct.
    /// </summary>
    public ConcurrentPageWalker<FolderItemJson> GetQueryAsync() =>
        new ConcurrentPageWalker<(Type, long), FolderItemJson>
        {
            PageSize = ApiLimits.Take_Default,
            GetId = x => (x.GetType(), x.Id),
            GetPageAsync = async x =>
            {
                ImmutableArray<FolderItemJson> ret = await GetPageAsync(x.Page, x.PageSize, x.Token).DefaultAwait();

                return new GetPageResponse<FolderItemJson>
                {
                    Values = ret
                };
            }
        };

    /// <summary>
    /// A null Page means the first page and a null Take means ApiLimits.Take_Default; for example,
    /// Page 2 requests page ApiLimits.FirstPage + 2.
    /// </summary>
    public Task<ImmutableArray<FolderItemJson>> GetPageAsync(long? Page = default, long? Take = default, System.Threading.CancellationToken Token = default)
        => GetPageInternalAsync(Page: ApiLimits.FirstPage + (Page ?? 0), Take: Take ?? ApiLimits.Take_Default, Token);

    public Task<ImmutableArray<FolderItemJson>> GetPageAsync(long Page,  long Take, System.Threading.CancellationToken Token = default)
        => GetPageInternalAsync(Page: ApiLimits.FirstPage + Page, Take, Token);

    protected async Task<ImmutableArray<FolderItemJson>> GetPageInternalAsync(string BaseUri, long Page,  long Take, System.Threading.CancellationToken Token)
    {
        // Stays empty when the API reports the page as out of range, so reading past the end
        // returns an empty page; any other exception is rethrown.
        ImmutableArray<FolderItemJson> ret = ImmutableArray<FolderItemJson>.Empty;
        
        string Uri = new UriBuilder(BaseUri)
                .WithParameter([
                    (HttpRequestParameterNames.Queries.Page, $"{Page}"),
                    (HttpRequestParameterNames.Queries.PerPage, $"{Take}")])
                .ToUriString();
        
        IHttpRequestMessageBuilder Builder =
                ApiClient.AuthenticatedBuilder
                    .HttpGet()
                    .Uri(Uri);

        try
        {

            PageResponseJson<FolderItemContainerJson>? Json = await ApiClient.GetResponseAsync<PageResponseJson<FolderItemContainerJson>>(Builder, Token).DefaultAwait();

            // A missing response or Data yields an empty array. A container may contribute both a
            // folder and a video, each item goes to WithIdFromUri with its Uri, and null results
            // are dropped.
            ret = Json?.Data?.EmptyIfNull()
                    .SelectMany(x => x.GetItems(),
                                    (x, y) => new { x, y} )
                    .Select(x => new { x, y = Fix(x.y) })
                    .Select(x => x.y)
                    .WhereIsNotNull()
                    .ToImmutableArray()
                ?? [];
        }
        catch (PageOutOfRangeException ex) { ex.Ignore(); }
        catch (Exception ex) {ex.Ignore(); throw; }

        return ret;
    }

    protected FolderItemJson? Fix(FolderItemJson? Input)
        => WithIdFromUri(Input, Input?.Uri);
}
