/*
 * Fetches every general ledger account with one unpaged contacts-API request and returns the
 * nullable immutable array to the caller unchanged.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.FirmCentral.GeneralLedgerAccounts;

namespace UniversalMigrator.Connectivity.FirmCentral;

public class GeneralLedgerAccountEndpoint : Endpoint
{
	public async Task<ImmutableArray<GeneralLedgerAccountJson>?> ListAsync(CancellationToken Token = default)
	{
		var uri = ApiClient.Uris.GeneralLedgerAccounts();
		// No id, filter or page index is sent, so the whole account list comes from this single
		// call.
		var response = await ApiClient.GetJsonFromContactsAsync<ImmutableArray<GeneralLedgerAccountJson>?>(uri, Token).DefaultAwait();
		return response;
	}
}
