/*
 * Reads time entries for one matter from the remote service. GetPageAsync sends one GET with
 * matter headers and its filters as form content; ListAsync calls it once and streams the entries
 * it returns.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Connectivity.FirmCentral.TimeEntries.MatterTimeEntries;
using System.Threading.Tasks;
using System.Net.Http;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Connectivity.FirmCentral
{
    public class TimeActivityEndpoint : Endpoint
    {
        public async IAsyncEnumerable<MatterTimeEntryJson> ListAsync(string MatterId, [EnumeratorCancellation] CancellationToken Token = default)
        {
            // A blank matter id yields nothing and sends no request.
            if (MatterId.IsNotBlank())
			{
                var response = await GetPageAsync(MatterId).DefaultAwait();
                // A null response is treated as empty, and entries that repeat an Id are dropped,
                // keeping the first; each entry must be an IdRecord<string>, or the cast fails.
                foreach (var x in response.EmptyIfNull().DistinctBy(x => ((IdRecord<string>)x).Id))
				{
                    yield return x;
				}
			}
        }

        public async Task<CollectionResponseJson<MatterTimeEntryJson>> GetPageAsync(
            string matterId,
            string MatterStatus = "",
            bool IncludeBilled = true,
            string UserId = "",
            string StartDate = "", 
            string EndDate = "")
        {
            var Headers = await ApiClient.CreateMatterHeadersAsync().DefaultAwait();
            // Every key is sent, even when its value is empty; IncludeBilled maps to the API's own
            // true and false values.
            var FormData = new Dictionary<string, string>
            {
                [API.MatterId] = matterId,
                [API.MatterStatus] = MatterStatus,
                [API.IncludeBilled] = IncludeBilled ? API.True : API.False,
                [API.UserId] = UserId,
                [API.StartDate] = StartDate,
                [API.EndDate] = EndDate,
            };

            var Uri = ApiClient.AbsoluteUri(API.Paged);

            var Message = ApiClient.HttpRequestBuilder.HttpGet()
                .Uri(Uri).FormContent(FormData)
                .MessageHeaders(Headers);

            return await ApiClient.GetJsonAsync<CollectionResponseJson<MatterTimeEntryJson>>(Message).DefaultAwait();
        }
    }
}
