/*
 * Turns a page endpoint into a ConcurrentPageWalker. Each requested page number becomes skip and
 * take args placed after the caller's request, and the page's Data list is handed back as the
 * walker's values. The two-parameter PageResponseEndpoint fixes the response type to
 * ListResponseJson.
 */
using System.Collections.Immutable;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.Cal;

public static class PageResponseEndpointExtensions
{
    public static ConcurrentPageWalker<TId, TJson> GetQuery<TId, TJson, TResponseJson>
    (
        this PageResponseEndpoint<TId, TJson, TResponseJson> This,
        IArgRequest Request = null
    ) where TJson : JsonBase<TId>
        where TResponseJson : ListResponseJson<TJson>
    {
        Request ??= ArgRequests.None();

        return new ConcurrentPageWalker<TId, TJson>
        {
            PageSize = ApiLimits.PageSize,
            GetPageAsync = async (GetPageRequest<int> x) =>
            {
                var Args = ArgRequests.And(
                    Request,                    // Page must call Skip last due to any user skip arguments !
                    ArgRequests.Skip(x.Page * x.PageSize),    
                    ArgRequests.Take(x.PageSize));

                var PageResponse = await This.GetPageAsync(Args, x.Token).DefaultAwait();

                return new GetPageResponse<TJson>
                {
                    Values = PageResponse?.Data
                };
            }
        };
    }
}

public abstract class PageResponseEndpoint<TId, TJson> : PageResponseEndpoint<TId, TJson, ListResponseJson<TJson>>
    where TJson : JsonBase<TId>;

public abstract class PageResponseEndpoint<TId, TJson, TResponseJson> : ListResponseEndpoint<TId, TJson, TResponseJson>
    where TJson : JsonBase<TId>
    where TResponseJson : ListResponseJson<TJson>;
