/*
 * Reads matters from the FirmCentral API, either one page, one matter by id, or every page in
 * turn. ListPagesAsync calls GetPageAsync repeatedly, moving the start index forward by the page
 * size each time. ListAsync flattens those pages into single matters. The constants give every
 * list method the same default paging, type, filter and sort values.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;

namespace UniversalMigrator.Connectivity.FirmCentral;

public class MatterEndpoint : Endpoint
{
    private const int Matter_Start_Index = 0;

    private const int Matter_Results_Per_Page = 100;

    private const string Matter_Type = "allMatters";

    private const string Matter_Filters = "status:Open,status:Closed";

    private const string Matter_Sort = "clientName:asc";

    public async IAsyncEnumerable<ResponseJson> ListPagesAsync(
        int startIndex = Matter_Start_Index,
        int resultsPerPage = Matter_Results_Per_Page,
        string matterType = Matter_Type,
        string filters = Matter_Filters,
        string sort = Matter_Sort)
    {
        int currentStartIndex = startIndex;

        while (true)
        {
            // Each page request fetches fresh headers and builds its own parameters, so pages
            // share no state apart from the start index.
            var response = await GetPageAsync(currentStartIndex, resultsPerPage, matterType, filters, sort);

            // Empty pages are not yielded. For example, with 200 matters and a page size of 100,
            // the request at index 200 returns nothing and the caller never sees it.
            if (response?.Matters.Count > 0)
            {
                yield return response;
            }

            // A short page ends the loop. For example, with 250 matters at 100 per page, the
            // requests run at 0, 100 and 200, and the 50 matters at 200 end it. A null response
            // also stops the loop.
            if (
                response is null
                || response.Matters.Count < resultsPerPage
            )
            {
                break;
            }

            currentStartIndex += resultsPerPage;
        }
    }

    public async Task<ResponseJson?> GetPageAsync(
        int startIndex = Matter_Start_Index,
        int resultsPerPage = Matter_Results_Per_Page,
        string matterType = Matter_Type,
        string filters = Matter_Filters,
        string sort = Matter_Sort)
    {
        // Query values travel as form content on the GET request, not in the URL.
        var headers = await ApiClient.CreateMatterHeadersAsync();
        var pageParams = new Dictionary<string, string>
        {
            [StartIndexParameterName] = startIndex.ToString(),
            [MinResultsPerPageParameterName] = resultsPerPage.ToString(),
            [MatterTypeParameterName] = matterType,
            [FiltersParameterName] = filters,
            [SortOptionsParameterName] = sort
        };

        var listUrl = ApiClient.AbsoluteUri(MattersPageRelativeUri);

        var request = ApiClient
            .HttpRequestBuilder
            .HttpGet()
            .Uri(listUrl)
            .FormContent(pageParams)
            .MessageHeaders(headers);

        return await ApiClient.GetJsonAsync<ResponseJson>(request);
    }
    public Task<Matters.Item.MatterJson?> GetAsync(string Id, CancellationToken Token = default)
    {
        // The id is appended straight to the relative URI, so that URI must supply any separator
        // itself.
        string url = MatterRelativeUri + Id;
        return ApiClient.GetJsonFromMattersAsync<Matters.Item.MatterJson>(url, Token);
    }
    public async IAsyncEnumerable<MatterJson> ListAsync(int startIndex = Matter_Start_Index, int resultsPerPage = Matter_Results_Per_Page, string matterType = Matter_Type, string filters = Matter_Filters, string sort = Matter_Sort, [EnumeratorCancellation] CancellationToken Token = default)
    {
        // The token goes to the page sequence through WithGracefulCancellation, not to each
        // GetPageAsync call.
        await foreach (var response in ListPagesAsync(
            startIndex,
            resultsPerPage,
            matterType,
            filters,
            sort).WithGracefulCancellation(Token))
        {
            if (response?.Matters is not null)
            {
                foreach (var matter in response.Matters)
                {
                    yield return matter;
                }
            }
        }
    }
}
