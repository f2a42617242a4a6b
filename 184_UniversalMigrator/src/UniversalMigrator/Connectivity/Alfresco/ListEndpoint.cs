/*
 * Base for endpoints that return lists of JSON records. A derived class builds and sends the
 * request in FilterInternalAsync; FilterAsync runs it and passes the result through the Customize
 * hooks. GetQuery wraps FilterAsync in a concurrent page walker that asks for each page by skip
 * and take.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Alfresco;

public abstract class ListEndpoint<TJson> : Endpoint<TJson> where TJson : JsonBase, new()
{
    protected abstract Task<ImmutableArray<TJson>?> FilterInternalAsync(ArgRequest Input, CancellationToken Token);

    protected virtual ArgRequest GetIncludes() => ArgRequests.Empty();

    protected virtual TJson Customize(TJson Input) => Input;

    /// <summary>
    /// A null result stays null; otherwise each element goes through the single-item Customize.
    /// </summary>
    protected virtual ImmutableArray<TJson>? Customize(ImmutableArray<TJson>? Input)
    {
        if (Input is { } Values)
        {
            return Values.Select(Customize).ToImmutableArray();
        }

        return null;
    }

    public async Task<ImmutableArray<TJson>?> FilterAsync(ArgRequest Input, CancellationToken Token = default)
    {
        var Result = await FilterInternalAsync(Input, Token).DefaultAwait();

        return Customize(Result);
    }

    /// <summary>
    /// Uses the default skip and take with no extra arguments.
    /// </summary>
    public ConcurrentPageWalker<TJson> GetQuery() => GetQuery(null, null, null);

    public ConcurrentPageWalker<TJson> GetQuery(ArgRequest? Request = null, int? Skip = null, int? Take = null)
    {
        var MyRequest = Request ?? ArgRequests.Empty();
        var MyTake = Take ?? ArgRequestDefaults.Take;
        var MySkip = Skip ?? ArgRequestDefaults.Skip;

        return new ConcurrentPageWalker<string, TJson>()
        {
            PageSize = MyTake,
            GetPageAsync = async x =>
            {
                // Example: with Skip 10 and page size 50, page 2 requests skip 110 and take 50,
                // followed by the caller's own arguments.
                var Request = ArgRequests.Aggregate(
                    ArgRequests.Skip(MySkip + x.Page * x.PageSize),
                    ArgRequests.Take(x.PageSize),
                    MyRequest);

                ImmutableArray<TJson>? Values = default;

                try
                {
                    Values = await FilterAsync(Request, x.Token).DefaultAwait();
                }
                catch (ApiDefaultApiException)
                { }

                return new()
                {
                    Values = Values!
                };
            }
        };
    }
}
