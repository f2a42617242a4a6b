/*
 * Streams the pages of a filtered search as an async sequence. The first page comes from the
 * filter operation, and each later page from the operation built from the previous page's
 * Meta.Paging.Next link, until that link is blank or the token check fails.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class PageSearchRequestByFilter<TJson>(
    object Filter,
    Func<object, GetPageOperationByFilter<TJson>> GetPageByFilter,
    Func<string, GetPageOperationByUrl<TJson>> GetPageByUrl
) : IEnumeratePagesAsync<TJson> where TJson : class
{
    protected object                                Filter { get; private set; }           = Filter;
    protected Func<object, GetPageOperationByFilter<TJson>> GetPageByFilter { get; private set; } = GetPageByFilter;
    protected Func<string, GetPageOperationByUrl<TJson>>    GetPageByUrl    { get; private set; } = GetPageByUrl;

    public async IAsyncEnumerable<PageListResponseJson<TJson>>
        EnumeratePagesAsync(bool ThrowOnException = true,
                            [System.Runtime.CompilerServices.EnumeratorCancellationAttribute]
                            CancellationToken Token = new CancellationToken())
    {
        if (Token.ShouldContinue())
        {
            PageListResponseJson<TJson>? Response = await GetPageByFilter(Filter)
                                                        .AsJsonOrExceptionAsync(ThrowOnException, Token)
                                                        .DefaultAwait();
            // Only non-null pages are yielded; the next link is still read, through
            // null-conditional access, from whatever came back.
            if (Response is not null)
                yield return Response;

            // enumerate the paging
            var Next = (Response?.Meta?.Paging?.Next).Coalesce();
            while (Next.IsNotBlank() && Token.ShouldContinue())
            {
                Response = await GetPageByUrl(Next)
                               .AsJsonOrExceptionAsync(ThrowOnException, Token)
                               .DefaultAwait();
                if (Response is not null)
                    yield return Response;

                // Advances one link per pass; without this reassignment the loop would refetch the
                // same URL.
                Next = (Response?.Meta?.Paging?.Next).Coalesce();
            }
        }
    }
}
