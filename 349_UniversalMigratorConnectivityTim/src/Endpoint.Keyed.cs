/*
 * Adds typed keys and concurrent paging to the generic endpoint, for records whose JSON type
 * carries a key. GetAsync formats the key as text and hands off to the string-id lookup.
 * GetPageWalker builds a walker whose callback fetches one page per call through PageAsync.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;

namespace UniversalMigrator.Connectivity.TimeSolv;

public abstract class Endpoint<TKey, TJson> : Endpoint<TJson> where TJson: JsonBase<TKey>

{
    public Task<TJson?> GetAsync(
        TKey          Id,
        Boolean?      ThrowOnException = null,
        CancellationToken Token = default) =>
        GetAsync(@$"{Id}", ThrowOnException, Token);

    public override ConcurrentPageWalker<TJson> GetPageWalker(
        PageRequest? Request = null,
        Boolean?      ThrowOnException = null)
    {
        // A null request falls back to a default PageRequest, whose size and number seed the
        // walker.
        PageRequest FirstRequest = Request ?? new();

        ConcurrentPageWalker<TKey, TJson> ret = new()
        {
            PageSize     = FirstRequest.PageSize,
            StartPage    = FirstRequest.PageNumber,
            GetPageAsync = async x => {
                
                // Each call copies the first request and changes only the page number, so filters
                // and page size stay the same across pages.
                PageRequest Request = FirstRequest with {PageNumber = x.Page};

                var Page = await PageAsync(Request, ThrowOnException, x.Token);

                // The page array from PageAsync is passed on unchanged as Values, including when
                // it is null.
                return new GetPageResponse<TJson>()
                {
                    Values = Page
                };
            }
        };

        return ret;
    }

}
