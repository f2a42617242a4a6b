/*
 * Reads contact groups from the remote API one page at a time and streams them to the caller.
 * ListAsync calls ContactGroupListPageAsync in a loop, advancing the start index by the page size,
 * and yields each group before it requests the next page. Each page request gets fresh contact
 * headers, puts the paging, type and sort values in its content, and deserializes the JSON reply.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;
using HtmlAgilityPack;
using UniversalMigrator.Connectivity.FirmCentral.ContactGroups.List;

namespace UniversalMigrator.Connectivity.FirmCentral;

public class ContactGroupEndpoint : Endpoint
{
    const string ClientGroup_Default_Type = "clientgroup";
    const string ClientGroup_Default_Sort = "groupName:asc";

    public async IAsyncEnumerable<ContactGroupJson> ListAsync(
        int startIndex = default(int),
        int resultsPerPage = 100,
        string contactType = ClientGroup_Default_Type,
        string sort = ClientGroup_Default_Sort
    )
    {
        var continueIterate = true;
        var iterateStartIndex = startIndex;

        while (continueIterate)
        {
            var responsePage = await ContactGroupListPageAsync(
                iterateStartIndex,
                resultsPerPage: resultsPerPage,
                contactType: contactType,
                sort: sort
            );

            // A null reply ends the stream quietly, and groups already yielded stay with the
            // caller.
            if (responsePage == null) break;

            // A missing group list counts as empty, so with a positive page size the loop ends
            // after this page.
            var clientGroups = responsePage.ClientGroups ?? ImmutableArray<ContactGroupJson>.Empty;

            foreach (var contact in clientGroups)
            {
                yield return contact;
            }

            // A short page marks the end: with 100 per page and pages of 100, 100 and 40, requests
            // start at 0, 100 and 200. If the last page is exactly full, one more request that
            // returns nothing is needed.
            if (clientGroups.Length < resultsPerPage)
            {
                continueIterate = false;
            }
            else
            {
                iterateStartIndex += resultsPerPage;
            }
        }
    }

    public async Task<ResponseJson> ContactGroupListPageAsync(
        int startIndex = default(int),
        int resultsPerPage = 100,
        string contactType = ClientGroup_Default_Type,
        string sort = ClientGroup_Default_Sort
    )
    {
        // Headers are fetched again for every page request, not once per listing.
        var contactHeaders = await ApiClient.CreateContactHeadersAsync();

        var queryParams = new Dictionary<string, string>
        {
            [LIST_REQUEST_PARAM_START_INDEX] = $"{startIndex}",
            [LIST_REQUEST_PARAM_RESULTS_PER_PAGE] = $"{resultsPerPage}",
            [LIST_REQUEST_PARAM_CLIENT_GROUP_TYPE] = contactType,
            [LIST_REQUEST_PARAM_CLIENT_GROUP_SORT] = sort,
        };

        var uri = ApiClient.AbsoluteUri(LIST_REQUEST_URI);

        var request = ApiClient
            .HttpRequestBuilder
            .HttpGet()
            .Uri(uri)
            .FormContent(queryParams)
            .MessageHeaders(contactHeaders);

        var response = await ApiClient.GetJsonAsync<ResponseJson>(request);

        return response;
    }
}
