/*
 * Fetches a matter's trust ledger from accounting and returns it tagged with the requested matter
 * id, or null.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class TrustLedgerEndpoint : Endpoint, ITrustLedgerEndpoint
{
	public async Task<TrustResponseJson?> GetAsync(String MatterId, CancellationToken Token = default)
	{
		var Uri = AccountingUri($"EBS/Accounting/Matter/{MatterId}?_=");
		{ }

		var Ret = await GetJsonAsync<TrustResponseJson>(Uri, Token);

		if(Ret != default)
		{
			// Using with makes a copy carrying MatterId, so callers can tie the result to its
			// matter.
			Ret = Ret with
			{
				Matter_Id = MatterId
			};
		}

		return Ret;
	}
}
