/*
 * Pages through a query endpoint. GetQuery wraps GetPageResponseAsync in a cursor walker. The
 * walker fetches the first page with the caller's arguments and each later page with those
 * arguments plus the cursor's page token. Each page's data and next-page token come from the typed
 * page response.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Google;

public abstract class QueryEndpoint<TJson, TKey, TResponse> : Endpoint<TJson> where TResponse : PageResponseJson<TJson> {
    protected abstract string GetFragment();

    public LinearCursorWalker<TJson> GetQuery() => GetQuery(ArgRequests.None);
    public LinearCursorWalker<TJson> GetQuery(params IEnumerable<ArgRequest> Input) {
        var MyArgs = ArgRequests.And(Input);
        var Result = new LinearCursorWalker<string, TJson> {
            GetPageAsync = async (GetCursorRequest<string> x) => {
                var Response = default(TResponse);

                // The first page needs no token. A later page whose token is null or blank leaves
                // Response null, so no request is sent and the page has null Values and Next.
                if (x.PageIndex == 0) {
                    Response = await GetPageResponseAsync(MyArgs, x.Token).DefaultAwait();
                } else if (x.Page is { } Page && Page.IsNotBlank()) {
                    var MyArgs2 = ArgRequests.And(MyArgs, ArgRequests.PageToken(Page));

                    Response = await GetPageResponseAsync(MyArgs2, x.Token).DefaultAwait();
                }

                return new() {
                    Values = Response?.Data,
                    Next = Response?.NextPageToken
                };
            }
        };

        return Result;
    }
    public async Task<TResponse?> GetPageResponseAsync(ArgRequest Filter, CancellationToken Token = default) {
        var Result = default(TResponse);

        // A blank fragment sends no request, so the method returns the default of TResponse.
        if (GetFragment() is { } Fragment && Fragment.IsNotBlank()) {
            var Request = ApiClient.AuthenticatedBuilder
                .HttpGet()
                .Uri(ApiClient.Shard.ApiHost.AbsoluteUri(Fragment, Filter.GetArgs()));

            Result = await ApiClient.DefaultSender.AcceptJsonAsync<TResponse>(Request, Token).DefaultAwait();
        }

        return Result;
    }
}
