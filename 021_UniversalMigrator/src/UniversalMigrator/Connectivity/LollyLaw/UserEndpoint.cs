/*
 * Reads users from the API: a paged list query and a call for the signed-in account. GetQuery
 * wraps GetPageAsync in a page walker, which supplies the page number, size and cancellation token
 * for each call. GetCurrentUserAsync chains through GetMeAsync and GetMeResponseAsync, each step
 * unwrapping one level and passing null along.
 */
namespace UniversalMigrator.Connectivity.LollyLaw;

public partial class UserEndpoint : Endpoint<UserJson>, IQueryEndpoint<UserJson>
{
    /// <summary>
    /// Each page's Data array becomes the walker's Values, and a null response or null Data gives
    /// null Values.
    /// </summary>
    public ConcurrentPageWalker<UserJson> GetQuery()
    {
        return new()
        {
            GetPageAsync = async x =>
            {
                ListResponseJson<UserJson>? Page = await GetPageAsync(x.Page, x.PageSize, x.Token)
                    .DefaultAwait();

                return new()
                {
                    Values = Page?.Data
                };
            }
        };
    }

    public Task<ListResponseJson<UserJson>?> GetPageAsync(long Page, long Size, CancellationToken Token = default)
    {
        // The query adds Page and Size, with field names taken from the parameter names, plus the
        // firm slug under the Tenant field.
        string Uri = ApiClient.Shard.ApiHost
            .AbsoluteUri(Path, [
                (field: nameof(Page), value: $"{Page}"),
                (field: nameof(Size), value: $"{Size}"),
                (Tenant, ApiClient.FirmSlug)
            ]);

        IHttpRequestMessageBuilder ResponseBuilder = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(Uri);

        return AcceptJsonAsync<ListResponseJson<UserJson>>(ApiClient.DefaultSender, ResponseBuilder, Token);
    }

    public async Task<ItemResponseJson<MeJson>?> GetMeResponseAsync(CancellationToken Token = default)
    {
        // Uses the same Path as the list query, but with no paging or tenant query fields.
        string Uri = ApiClient.Shard.ApiHost
            .AbsoluteUri(Path);

        IHttpRequestMessageBuilder ResponseBuilder = ApiClient.AuthenticatedBuilder
            .HttpGet()
            .Uri(Uri);

        return await AcceptJsonAsync<ItemResponseJson<MeJson>>(ApiClient.DefaultSender, ResponseBuilder, Token)
            .DefaultAwait();
    }

    public async Task<MeJson?> GetMeAsync(CancellationToken Token = default)
    {
        return (await GetMeResponseAsync(Token).DefaultAwait())?.Data;
    }

    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        return (await GetMeAsync(Token).DefaultAwait())?.User;
    }
}
