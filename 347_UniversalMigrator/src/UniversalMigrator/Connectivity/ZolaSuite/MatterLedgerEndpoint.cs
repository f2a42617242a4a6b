/*
 * Reads a matter's bank accounts and then, for each account id, its ledger balance activities.
 * Neither method returns null: an empty response is replaced by a new record, and the ids used in
 * the request are stamped onto it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.ZolaSuite;

public class MatterLedgerEndpoint
	: Endpoint
	{
	public async Task <MatterLedgerBankAccountListJson> ListBankAccountsAsync (Int64 MatterId, CancellationToken Token = default)
		{
		var uri = AbsoluteUri ($"getBank/{MatterId}/Accounts");
		// MatterId is taken from the request, not the payload, so the result still names its
		// matter when the response was null.
		return (await ApiClient.GetUriAsync <MatterLedgerBankAccountListJson> (uri, Token).DefaultAwait () ?? new ())
			with
			{
			MatterId = MatterId
			};
		}

	public async Task <MatterLedgerActivityListJson> ListGlActivitiesAsync (Int64 MatterId, Int64 BankAccountId, CancellationToken Token = default)
		{
		var uri = AbsoluteUri ($"getActivities/{MatterId}/{BankAccountId}/LedgerBalances");
		return (await ApiClient.GetUriAsync <MatterLedgerActivityListJson> (uri, Token).DefaultAwait ()  ?? new ())
			with
			{
			MatterId = MatterId,
			GlBankAccountId = BankAccountId
			};
		}
	}
