/*
 * Fetches the ledger configuration by turning a fixed endpoint path into a full request address,
 * then issuing a GET that yields LedgerConfigJson.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite
{
	public class LedgerConfigEndpoint
		: Endpoint
	{
		/// <inherit-doc />
		public async Task<LedgerConfigJson> GetAsync(CancellationToken Token = default)
		{
			var requestUri = AbsoluteUri(LedgerConfigEndpoints.Get);

			return await ApiClient.GetUriAsync<LedgerConfigJson>(requestUri, Token).DefaultAwait();
		}
	}
}
