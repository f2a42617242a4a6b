/*
 * Fetches the trust account list and polls it until two responses in a row report the same known
 * item count.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.FirmCentral.TrustAccounts.TrustAccounts;

namespace UniversalMigrator.Connectivity.FirmCentral;

public class TrustAccountEndpoint : Endpoint
{
	public async Task<CollectionResponseJson<TrustAccountJson>> ListAsync(Boolean IncludeClosedAccounts = true)
	{
		CollectionResponseJson<TrustAccountJson>? ret = null;
		CollectionResponseJson<TrustAccountJson>? result = null;

		const Int32 attempts = 10;
		Int32 i = 0;
		// The loop ends once the previous and the current fetch both have collections of equal
		// length. For example, lengths null then 5 go round again, and 5 then 5 stop.
		while (ret?.Collection?.Length != result?.Collection?.Length
		       || ret?.Collection?.Length == null
		       || result?.Collection?.Length == null)
		{
			// The last response is kept here before the next fetch so that the two counts can be
			// compared.
			result = ret;
			i++;
			// The counter is checked before each fetch, so at most ten requests run. When the
			// break happens, the last response fetched is returned.
			if (i > attempts)
			{
				break;
			}

			// Each attempt waits two seconds before it sends the request.
			await SafeDelay.DelayAsync(2000);

			IDictionary<String, String> Headers = await this.ApiClient.CreateHeadersAsync(FC.getTrustAccountHeaderKey());

			Headers[FC.getXRequestedWith()] = FC.getXMLHttpRequest();
			IDictionary<String, String> parameters = new Dictionary<String, String>
			{
				[FC.getInclude()] = IncludeClosedAccounts ? FC.getIncludeClosedTrue() : FC.getIncludeClosedFalse()
			};

			string Uri = this.ApiClient.AbsoluteUri(FC.getTrustAccountListOurl());
			IHttpRequestMessageBuilder httpRequest = this.ApiClient.HttpRequestBuilder.HttpGet().Uri(Uri).
				FormContent(parameters).
				MessageHeaders(Headers: Headers);

			ret = await this.ApiClient.GetJsonAsync<CollectionResponseJson<TrustAccountJson>>(httpRequest);
		}
								
		return ret;
	}
}
