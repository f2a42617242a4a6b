/*
 * Fetches trust ledger office data from accounting. Both deleted flags go into the query as True
 * or False.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public class TrustOfficeEndpoint : Endpoint, ITrustOfficeEndpoint
{
	public async Task<TrustOfficeJson?> GetAsync(Boolean PayType_IsDeleted, Boolean Account_IsDeleted, CancellationToken Token = default)
	{
		String Uri;
		{
			Uri = AccountingUri($"EBS/Accounting/TrustLedgerOffice?payTypeIsDeleted={PayType_IsDeleted}&accountIsDeleted={Account_IsDeleted}");
		}

		return await GetJsonAsync<TrustOfficeJson>(Uri, Token);
	}
}
