/*
 * Fetches the ledger configuration through the API client and yields it as a one-item sequence.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;

namespace UniversalMigrator.Common.ZolaSuite.Agents;

public class LedgerConfigApiQuery : ApiQuery<LedgerConfigJson?>
{
	protected override async IAsyncEnumerable<LedgerConfigJson?> GetValuesAsync(
		ApiClient ApiClient,
		CancellationToken Token)
	{
		// A null response is skipped, so consumers get an empty sequence instead of a null item.
		if (await ApiClient.LedgerConfig.GetAsync(Token) is {} config)
		{
			yield return config;
		}
	}
}
