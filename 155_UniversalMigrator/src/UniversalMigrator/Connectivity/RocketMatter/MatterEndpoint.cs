/*
 * Reads matters from the remote API. A single matter is fetched by posting its link id, and
 * TryGetAsync wraps that lookup so any exception becomes null. Listing does not call the matter
 * route at all; it walks the matter report and yields stub objects that carry only that link id.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.RocketMatter;

public class MatterEndpoint : Endpoint
{
    public async Task<ItemResponseJson<MatterJson>> ItemResponseAsync(long Id, CancellationToken Token = default)
    {
        string url = "api/4/Matter/GetMatterByMatterLinkID";
        var body = new { MatterLinkId = Id };
        // Tells the API client not to throw for a failed call.
        bool? throwOnException = false;
        MatterItemResponseJson response = await ApiClient.SendResponseAsync<MatterItemResponseJson>(HttpMethod.Post, url, body, throwOnException, Token).DefaultAwait();
        return response;
    }

    public async Task<MatterJson?> TryGetAsync(long Id, CancellationToken Token = default)
    {
        MatterJson? ret = null;
        try
        {
            ret = await GetAsync(Id, Token).DefaultAwait();
        }
        catch (Exception e)
        {
            // Any exception, cancellation included, is swallowed, so the caller just gets null.
            e.Ignore();
        }
        return ret;
    }

    public async Task<MatterJson?> GetAsync(long Id, CancellationToken Token = default)
    {
        ItemResponseJson<MatterJson>? response = await ItemResponseAsync(Id, Token).DefaultAwait();
        // A null response maps to null rather than throwing.
        return response?.Data;
    }

    public async IAsyncEnumerable<MatterJson> ListAsync(bool? ThrowOnException = null, CancellationToken Token = new CancellationToken())
    {
        await foreach (MatterReportItem item in ApiClient.Report.MatterReportAsync(ThrowOnException, Token).DefaultAwait())
        {
            // Only Id is filled, from the report's link id; other members keep their defaults.
            // Passing that Id to GetAsync fetches the full matter.
            var matterJson = new MatterJson { Id = item.Matter_MatterLinkId };
            yield return matterJson;
        }
    }
}
