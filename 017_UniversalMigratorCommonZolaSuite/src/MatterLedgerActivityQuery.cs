/*
 * Collects GL activity lists for each bank account of each matter in the matter summary cache. The
 * override starts one per-matter sequence for each cached matter and merges them, up to the web
 * request concurrency limit. The overload lists a matter's bank accounts, then requests the
 * activities for each account one at a time.
 */
using System.Collections.Immutable;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Diagnostics;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class MatterLedgerActivityQuery : ApiQuery<MatterLedgerActivityListJson>
{
	public required MatterSummaryApiCache Cache { get; init; }

	protected override IAsyncEnumerable<MatterLedgerActivityListJson> GetValuesAsync(
		ApiClient ApiClient,
		CancellationToken Token)
	{
		return Cache.Values.Select(x => GetValuesAsync(ApiClient, x.MatterId, Token)).MergeAsync(
			() => AgentConcurrency.WebRequests);
	}

	protected async IAsyncEnumerable<MatterLedgerActivityListJson> GetValuesAsync(
		ApiClient ApiClient,
		long MatterId,
		CancellationToken Token)
	{
		var accounts = await ApiClient.MatterLedger.ListBankAccountsAsync(MatterId, Token);
		// A null response or null account list yields nothing for that matter.
		foreach (var ba in accounts?.Accounts.EmptyIfNull() ?? [])
		{
			// Null activity responses are dropped.
			if (await ApiClient.MatterLedger.ListGlActivitiesAsync(MatterId, ba.Id, Token) is
			    { } activities)
			{
				yield return activities;
			}
		}
	}
}
