/*
 * Lists contacts page by page from the remote contacts API and fetches a single contact by id.
 * ListAsync calls ContactListPageAsync in a loop, moving startIndex forward by resultsPerPage
 * after each full page. It yields only pages that hold contacts. It stops on a null page or on a
 * page shorter than resultsPerPage. GetAsync builds its path from a fixed prefix plus the id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;
using UniversalMigrator.Connectivity.FirmCentral.Contacts.Many;
using ContactJson = UniversalMigrator.Connectivity.FirmCentral.Contacts.Details.ContactJson;

namespace UniversalMigrator.Connectivity.FirmCentral
{
    public class ContactEndpoint : Endpoint
    {
        protected const string Contacts_Default_Type = "allContacts";
        protected const string Contacts_Default_Sort = "name:asc";

        public async IAsyncEnumerable<ResponseJson?> ListAsync(int startIndex = 0, int resultsPerPage = 100, string contactType = "allContacts", string sort = "name:asc")
        {
            bool pageEmpty = false;

            while (!pageEmpty)
            {
                ResponseJson? response = null;
                var page = await ContactListPageAsync(startIndex, resultsPerPage, contactType, sort);

                // A null page ends the enumeration at once, so a page that could not be fetched
                // looks the same to callers as reaching the end.
                if (page is null)
                {
                    pageEmpty = true;
                    break;
                }

                // An empty page is not yielded. This happens when the previous page was exactly
                // full, and that empty page also ends the loop below.
                if (page.Contacts.Count > 0)
                {
                    response = page;
                    yield return response;
                }

                // Example with resultsPerPage 100: a page of 100 moves startIndex from 0 to 100,
                // and a following page of 37 is yielded and then stops the loop.
                if (page.Contacts.Count < resultsPerPage)
                    pageEmpty = true;
                else
                    startIndex += resultsPerPage;
            }
        }

        public async Task<ResponseJson?> ContactListPageAsync(int startIndex = 0, int resultsPerPage = 100, string contactType = "allContacts", string sort = "name:asc")
        {
            var headers = await ApiClient.CreateContactHeadersAsync();
            // The paging, type and sort values are passed to the request through FormContent on a
            // GET request, keyed by the names on c.
            var content = new Dictionary<string, string>
            {
                [c.QuerystringParam_IndexOfFirstResult] = $"{startIndex}",
                [c.QuerystringParam_ResultsPerPage] = $"{resultsPerPage}",
                [c.QuerystringParam_Type] = contactType,
                [c.QuerystringParam_Sort] = sort,
            };
            var url = ApiClient.AbsoluteUri(c.Post_Contacts_List_RelativePath);

            var request = ApiClient
                .HttpRequestBuilder
                .HttpGet()
                .Uri(url)
                .FormContent(content)
                .MessageHeaders(headers);

            var responseJson = await ApiClient.GetJsonAsync<ResponseJson>(request);

            return responseJson;
        }

        public async Task<ContactJson?> GetAsync(string contactId, CancellationToken Token = default)
        {
            ContactJson? response = null;

            // A blank id returns null without making any request.
            if (contactId.IsNotBlank())
            {
                var path = c.Get_Contact_ById_RelativePath + contactId;

                response = await ApiClient.GetJsonFromContactsAsync<ContactJson>(path, Token);
            }

            return response;
        }
    }
}
