/*
 * Reads outstanding fee activities page by page from the OutstandingActivities report.
 * GetQueryAsync wraps PageAsync in a ConcurrentPageWalker, passing each page number, size and
 * token straight through. PageAsync builds the request with a fixed settings filter and returns
 * the FlatFees list of the reply.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class FeeActivityEndpoint : Endpoint, IQueryEndpoint<FeeActivityJson>
{
    public ConcurrentPageWalker<FeeActivityJson> GetQueryAsync()
    {
        ConcurrentPageWalker<long, FeeActivityJson> ret = new()
        {
            PageSize = this.GetPageSize(),
            GetPageAsync = async x =>
            {
                ImmutableArray<FeeActivityJson> value =
                    await this.PageAsync(PageIndex: x.Page, PageSize: x.PageSize, Token: x.Token).DefaultAwait();

                return new GetPageResponse<FeeActivityJson>
                {
                    Values = value
                };
            }
        };

        return ret;
    }

    public async Task<ImmutableArray<FeeActivityJson>> PageAsync(
        Int64 PageIndex,
        Int64 PageSize,
        CancellationToken Token = default)
    {
        // The settings filter is JSON with CostDateTo set to 2099-12-31, then URI-escaped so its
        // quotes and braces survive in the query string.
        String settings = JsonSerializer.Serialize(value:
            new Dictionary<String, Object?> { { "CostDateTo", $"2099-12-31" } });
        settings = Uri.EscapeDataString(settings);
        // PageIndex is sent plus one: index 0 requests page=1 and index 2 requests page=3.
        String uriString = this.AbsoluteUri(
        RelativeUri: $"/Admin/Reports/OutstandingActivities?page={PageIndex + 1}&pageSize={PageSize}&settings={settings}");
        FeeEntryContainerJson? container =
            await this.ApiClient.GetUriAsync<FeeEntryContainerJson>(uriString,
            Token: Token).DefaultAwait();
        // A null container yields an empty array instead of null.
        ImmutableArray<FeeActivityJson> ret =
            container?.FlatFees.EmptyIfNull().Select(selector: x => x).ToImmutableArray() ??
            ImmutableArray<FeeActivityJson>.Empty;

        return ret;
    }
}
