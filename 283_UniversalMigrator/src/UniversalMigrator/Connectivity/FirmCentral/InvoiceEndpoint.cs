/*
 * Fetches invoice balances by sending the same paged request again and again until two responses
 * in a row hold the same number of items. Each attempt waits two seconds, gets fresh bearer
 * headers, and sends the filters as form content in a GET to the paged address. The previous
 * response is kept for comparison.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading.Tasks;
using UniversalMigrator;
using UniversalMigrator.Connectivity.FirmCentral.InvoiceBalances;


namespace UniversalMigrator.Connectivity.FirmCentral
{
    public class InvoiceEndpoint : Endpoint
    {
        public async Task<CollectionResponseJson<InvoiceBalanceJson>> ListAsync(
            string matterId = "",
            bool? IncludeUnpaid = true, bool? IncludeOverdue = true, bool? IncludePaidInFull = true, bool? IncludeVoided = true,
            DateTimeOffset? StartDate = null, DateTimeOffset? EndDate = null,
            long? StartingIndex = 0, long? ResultsPerPage = null)
        {
            // previousPage always lags one attempt behind, so the first attempt can never end the
            // loop and at least two requests are sent.
            CollectionResponseJson<InvoiceBalanceJson> previousPage = null;
            CollectionResponseJson<InvoiceBalanceJson> thisPage = null;
            // There are at most ten attempts; if the counts never match, the last response is
            // returned as is, and it may be null.
            for (var Retries = 0; Retries < 10; Retries++)
            {
                previousPage = thisPage;
                await SafeDelay.DelayAsync(2000, default).DefaultAwait();
                var Headers = await ApiClient.CreateHeadersAsync(AuthorizationMethod.Bearer).DefaultAwait();
                // Filters left null are sent as empty strings; booleans are lowercased, so true
                // becomes "true".
                var FormData = new Dictionary<string, string>
                {
                    [API.IncludeUnpaid] = IncludeUnpaid?.ToString().ToLowerInvariant() ?? "",
                    [API.IncludeOverdue] = IncludeOverdue?.ToString().ToLowerInvariant() ?? "",
                    [API.IncludePaidInFull] = IncludePaidInFull?.ToString().ToLowerInvariant() ?? "",
                    [API.IncludeVoided] = IncludeVoided?.ToString().ToLowerInvariant() ?? "",
                    [API.StartDate] = StartDate?.ToString(API.DateTimeOffset.InvariantFormat) ?? "",
                    [API.EndDate] = EndDate?.ToString(API.DateTimeOffset.InvariantFormat) ?? "",
					[API.StartingIndex] = StartingIndex?.ToString() ?? "",
					[API.ResultsPerPage] = ResultsPerPage?.ToString() ?? "",
				};
                
                // The matter filter is added only when a non-blank id is given.
                if (matterId.IsNotBlank())
                    FormData[API.MatterId] = matterId;

                var Uri = ApiClient.AbsoluteUri(API.Paged);

                var thisMessage = ApiClient.HttpRequestBuilder.HttpGet()
                    .Uri(Uri).FormContent(FormData)
                    .MessageHeaders(Headers);

                thisPage = await ApiClient.GetJsonAsync<CollectionResponseJson<InvoiceBalanceJson>>(thisMessage).DefaultAwait();

                // For example, collection lengths 40, 42, 42 stop on the third attempt and return
                // that third response; a null collection on either side never ends the loop.
                if (thisPage?.Collection?.Length == previousPage?.Collection?.Length
                    && thisPage?.Collection is not null && previousPage?.Collection is not null)
                    break;
            }
            return thisPage;
        }
    }
}
