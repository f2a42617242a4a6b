using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Connectivity.FirmCentral;

public class GeneralLedgerEndpoint : Endpoint
{
	public async Task<GeneralLedgerSummaryJson?> ListAsync(string Id, CancellationToken Token = default)
	{
		if (Id is null) return null;

		var uri = ApiClient.Uris.GeneralLedgerAsync() + Id;
		var past = await ApiClient.GetJsonFromContactsAsync<GeneralLedgerSummaryJson?>(uri, Token).DefaultAwait();
		if (past is null) return null;

		var result = past with { Id = Id };
		return result;
	}
}
