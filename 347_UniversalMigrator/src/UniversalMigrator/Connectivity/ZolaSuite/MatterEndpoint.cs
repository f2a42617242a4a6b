/*
 * Wraps the remote matter API: listing matter summaries page by page, fetching a full matter or
 * its options, and creating and deleting matters. Each request goes through ApiClient, with URIs
 * built by AbsoluteUri from relative paths. PageAsync is the shared paging step: GetQueryAsync
 * hands it to a ConcurrentPageWalker, while ListAsync walks pages in order and drops repeated
 * MatterIds. Overloads that take JSON records or nullable ids reduce to the id-based methods,
 * which return null or false without a request when the id is null.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class MatterEndpoint : Endpoint, IQueryEndpoint<MatterSummaryJson>
{
    /// <summary>
    /// The walker supplies page index, size and token, and each page is fetched through PageAsync.
    /// </summary>
    public ConcurrentPageWalker<MatterSummaryJson> GetQueryAsync() =>
        new ConcurrentPageWalker<long, MatterSummaryJson>()
        {
            GetPageAsync = async x =>
            {
                var Values = await PageAsync(x.Page, x.PageSize, x.Token);

                return new GetPageResponse<MatterSummaryJson>()
                {
                    Values = Values,
                };
            },
        };

    /// <summary>
    /// Posts the request and reads the reply as the new matter's id. No cancellation token is
    /// passed.
    /// </summary>
    public async Task<long?> CreateAsync(MatterCreateRequestJson Request) =>
        await ApiClient.GetJsonAsync<long?>(HttpMethod.Post, AbsoluteUri("AccountingUI/MatterCreate/CreateOpenMatter"), Request, null, null, default);

    public async Task<MatterJson?> GetAsync(long? Id, CancellationToken Token = default)
    {
        MatterJson? Output = null;

        // A null id short-circuits to a null result with no HTTP call.
        if(Id is not null)
        {
            Output = await ApiClient.GetUriAsync<MatterJson>(AbsoluteUri($"AccountingUI/MatterCreate/GetMatter?matterId={Id}"), Token);
        }

        return Output;
    }

    public Task<MatterJson?> GetAsync(MatterSummaryJson? Matter, CancellationToken Token = default) => GetAsync(Matter?.MatterId, Token);

    public Task<bool> DeleteAsync(MatterSummaryJson? Matter) => DeleteAsync(Matter?.MatterId);

    public Task<bool> DeleteAsync(MatterJson? Matter) => DeleteAsync(Matter?.MatterId);

    public async Task<bool> DeleteAsync(long? MatterId)
    {
        bool Output = false;

        if(MatterId is not null)
        {
            // The single id is wrapped in a one-element MatterIds array, and the server's boolean
            // reply becomes the result. A null id returns false without a call.
            Output = await ApiClient.GetJsonAsync<bool>(HttpMethod.Delete, AbsoluteUri("AccountingUI/Matters/DeleteMatters"), new
            {
                MatterIds = new[] { MatterId.Value },
            }, null, null, default);
        }

        return Output;
    }

    /// <summary>
    /// Reads pages sequentially from index 0, yielding only matters not seen before. No
    /// cancellation token reaches PageAsync.
    /// </summary>
    public async IAsyncEnumerable<MatterSummaryJson> ListAsync(long? PageSize = null)
    {
        int Index = 0;
        // Tracks every MatterId already yielded, so ids repeated on later pages are skipped.
        HashSet<long> ActiveIds = [];
        bool Continue;

        do
        {
            Continue = false;

            foreach(var x in await PageAsync(Index, PageSize))
            {
                // Continue turns true only when this page adds a new id. For example, pages [1,2],
                // [3] and then an empty page or [3] again stop the loop after the third page.
                if(ActiveIds.Add(x.MatterId))
                {
                    Continue = true;

                    yield return x;
                }
            }

            if(Continue)
            {
                Index++;
            }
        }
        while(Continue);
    }

    /// <summary>
    /// Wraps one PageAsync result in a GetPageResponse, like the delegate in GetQueryAsync.
    /// </summary>
    private async Task<GetPageResponse<MatterSummaryJson>> GetPageAsync(GetPageRequest<int> x)
    {
        var Values = await PageAsync(x.Page, x.PageSize, x.Token);

        return new GetPageResponse<MatterSummaryJson>()
        {
            Values = Values,
        };
    }

    public async Task<ImmutableArray<MatterSummaryJson>> PageAsync(long Index, long? PageSize = null, CancellationToken Token = default)
    {
        // With no page size given, 50 is used.
        PageSize ??= 50;

        var Input = new
        {
            Filter = new[]
            {
                new
                {
                    Logic = 0,

                    filters = new[]
                    {
                        new
                        {
                            field = @"""MatterInfo"".""IsClosed""",

                            @operator = "EqualTo",
                        },
                        new
                        {
                            field = @"""MatterInfo"".""IsClosed""",

                            @operator = "EqualTo",
                        },
                        new
                        {
                            field = @"""MatterInfo"".""IsClosed""",

                            @operator = "EqualTo",
                        },
                        new
                        {
                            field = @"""MatterInfo"".""IsClosed""",

                            @operator = "EqualTo",
                        },
                    },
                },
            },

            Page = Index + 1,

            PageSize,

            SortField = @"""MatterInfo"".""MatterDisplay""",

            SortDirection = "Ascending",

            ViewId = 0,
        };

        string Uri = AbsoluteUri("UI/MatterSelection/GetMatters");

        // The query is sent with PUT. A null response becomes an empty array below.
        var Response = await ApiClient.GetJsonAsync<ImmutableArray<MatterListItemContainerJson>?>(HttpMethod.Put, Uri, Input, null, null, Token);

        // Each container's MatterInfo is projected into the returned summaries, keeping the
        // server's order.
        return
        [..
            from x in Response ?? []
            select x.MatterInfo,
        ];
    }

    public async Task<MatterOptionsJson?> GetOptionsAsync(long? Id, CancellationToken Token = default)
    {
        MatterOptionsJson? Output = null;

        // As in GetAsync, a null id returns null without a request.
        if(Id is not null)
        {
            Output = await ApiClient.GetUriAsync<MatterOptionsJson>(AbsoluteUri($"AccountingUI/MatterCreate/GetMatterOptions?matterId={Id}"), Token);
        }

        return Output;
    }
}
