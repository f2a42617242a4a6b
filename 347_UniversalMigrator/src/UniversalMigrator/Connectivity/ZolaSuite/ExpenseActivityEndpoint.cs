using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Net.Http;
using System.Collections.Concurrent;
using System.Net.Http.Json;
using System.Net;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZolaSuite;

/// <summary>
/// Reads a matter-independent list of expense activities page by page for a concurrent page walker.
/// GetQueryAsync supplies the page size from GetPageSize and a callback that calls PageAsync for
/// each page the walker requests. PageAsync sends a fixed filter sorted by expense date, newest
/// first, and unwraps the container's expense list.
/// </summary>
public class ExpenseActivityEndpoint : Endpoint, IQueryEndpoint<ExpenseActivityJson>
{
    public ConcurrentPageWalker<ExpenseActivityJson> GetQueryAsync()
    {
        var walker = new ConcurrentPageWalker<long, ExpenseActivityJson>();
        walker.PageSize = GetPageSize();
        // Only Values is filled in the response, and the walker receives no other paging data from
        // this endpoint.
        walker.GetPageAsync = async (x) =>
        {
            var values = await PageAsync(x.Page, x.PageSize, x.Token);
            return new GetPageResponse<ExpenseActivityJson>()
            {
                Values = values,
            };
        };
        return walker;
    }

    private string FilterString()
    {
        // Null matterId and tranTypes leave those filters unset, so expenses from every matter are
        // returned.
        var filter = new Dictionary<string, object?>()
        {
            ["sort"] = 0,
            ["orderBy"] = "expense_date",
            ["direction"] = "desc",
            ["matterId"] = default,
            ["tranTypes"] = default,
        };
        return WebUtility.UrlEncode(ConfiguredJsonSerializers.Default.Serialize(filter));
    }

    public async Task<ImmutableArray<ExpenseActivityJson>> PageAsync(long PageIndex, long PageSize, CancellationToken Token = default)
    {
        // The walker's page index starts at zero, while the API's page parameter starts at one:
        // index 0 requests page=1 and index 2 requests page=3.
        var relative = $"api/expenses?page={PageIndex + 1}&pageSize={PageSize}&filter={FilterString()}";
        
        var uri = AbsoluteUri(relative);
        var container = await ApiClient.GetUriAsync<ExpenseEntryContainerJson>(uri, Token).DefaultAwait();
        // A null container or null expense list becomes an empty page.
        var records = EnumerableExtensions.EmptyIfNull(container?.Expenses);

        return records
            .Select(x => x)
            .ToImmutableArray();
    }
}
