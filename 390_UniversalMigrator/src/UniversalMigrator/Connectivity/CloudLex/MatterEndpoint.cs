/*
 * Reads matters from the CloudLex API in three forms: paged summaries from the landing grid,
 * general details, and edit data. GetQueryAsync wraps GetPageAsync in a ConcurrentPageWalker and
 * passes through the walker's zero-based page, page size and token. Detail and edit lookups go to
 * different API hosts of the same shard. Each lookup returns null without sending a request when
 * no id is given.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.CloudLex;

public class MatterEndpoint : Endpoint<MatterSummaryJson>
{
    public ConcurrentPageWalker<MatterSummaryJson> GetQueryAsync()
    {
        // Only Values is filled here, so the page array from GetPageAsync, or null, is handed
        // straight to the walker.
        var queryWalker = new ConcurrentPageWalker<long, MatterSummaryJson>
        {
            GetPageAsync = async x => new()
            {
                Values = await GetPageAsync(x.Page, x.PageSize, x.Token),
            },
        };
        return queryWalker;
    }

    public async Task<MatterDetailJson?> GetAsync(long? Id, CancellationToken Token = default)
    {
        MatterDetailJson? reply = default;
        if (Id is not null)
        {
            reply = await GetJsonAsync<MatterDetailJson>(
                ApiClient.DefaultSender,
                ApiClient.Shard.ApiHost2.AbsoluteUri($"mattergeneraldetails/{Id}"),
                Token
            );
        }
        return reply;
    }

    public async Task<MatterEditJson?> GetEditAsync(long? Id, CancellationToken Token = default)
    {
        MatterEditJson? reply = default;
        // A null Id skips the request and yields null, the same as GetAsync.
        if (Id is long MatterId)
        {
            reply = await GetJsonAsync<MatterEditJson>(
                ApiClient.DefaultSender,
                // MatterEdit is on node 1, MatterGeneralDetails is on node 2
                ApiClient.Shard.ApiHost1.AbsoluteUri($"matteredit/{Id}"),
                Token
            );
            if (reply is not null)
            {
                // The requested id is copied onto the result, so the returned edit record always
                // carries the id it was fetched with.
                reply = reply with
                {
                    MatterId = MatterId,
                };
            }
        }
        return reply;
    }

    public async Task<ImmutableArray<MatterSummaryJson>?> GetPageAsync(long Page, long PageSize, CancellationToken Token = default)
    {
        // The walker counts pages from zero while the grid counts from one, so walker page 0 is
        // sent as page=1.
        var oneBasedPage = Page + 1;
        var query = ApiClient.Shard.ApiHost2.AbsoluteUri($"generallandinggrid/?sort=969", [
            ("from", ""),
            ("grid_partial", "landinggrid/partial/1"),
            ("limit", $"{PageSize}"),
            ("page", $"{oneBasedPage}")
        ]);
        var reply = await GetJsonAsync<MatterListResponseJson<MatterSummaryJson>>(
            ApiClient.DefaultSender,
            query,
            Token
        );
        // A failed or empty JSON reply gives null here rather than an empty array.
        return reply?.Data;
    }
}
