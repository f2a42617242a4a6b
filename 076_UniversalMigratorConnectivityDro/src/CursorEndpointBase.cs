/*
 * Shared paging for list endpoints. A subclass gives the first request and the call that fetches
 * one page. GetQueryAsync wraps these in a LinearCursorWalker: page 0 sends the first request, and
 * each later page sends a CursorRequest built from the cursor returned by the page before.
 */
namespace UniversalMigrator.Connectivity.DropBox;

public abstract class CursorEndpointBase<TJson> : Endpoint
{
    protected abstract RequestBase GetDefaultRequest();

    protected abstract Task<CursorResponseJson<TJson>> ListInternalAsync(RequestBase Input, CancellationToken Token);

    public LinearCursorWalker<TJson> GetQueryAsync(RequestBase? Input = null)
    {
        if (Input == null)
            Input = GetDefaultRequest();
        var ret = new LinearCursorWalker<TJson>
        {
            GetPageAsync = async x =>
            {
                CursorResponseJson<TJson>? response = null;

                // x.Page holds the cursor that the previous page returned as Next.
                if (x.PageIndex == 0)
                    response = await ListAsync(Input, x.Token).DefaultAwait();
                else
                {
                    var request = new CursorRequest
                    {
                        Cursor = x.Page
                    };
                    response = await ListAsync(request, x.Token).DefaultAwait();
                }
                var values = response?.GetEntries();
                var cursor = response?.Cursor;
                // Only an explicit Has_More of false ends the walk by clearing Next. A null
                // response already leaves cursor null.
                if (response?.Has_More == false)
                    cursor = null;
                return new GetCursorResponse<string, TJson>
                {
                    Next = cursor,
                    Values = values
                };
            }
        };
        return ret;
    }

    public async Task<CursorResponseJson<TJson>?> ListAsync(RequestBase Input, CancellationToken Token = default)
    {
        CursorResponseJson<TJson>? ret = null;
        var hasContents = true;
        // A blank cursor returns null without a call, so that page has null values.
        if (Input is CursorRequest request && request.Cursor.Value.IsBlank())
            hasContents = false;
        if (hasContents)
            ret = await ListInternalAsync(Input, Token).DefaultAwait();
        return ret;
    }
}
