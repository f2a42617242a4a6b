/*
 * Builds general ledger summaries from the cached ledger accounts and drops null results.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;
internal class GeneralLedgerSummaryApiQuery : ApiQuery<GeneralLedgerSummaryJson>
{
	public required GeneralLedgerAccountApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<GeneralLedgerSummaryJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		return Cache.SafeValues.ToAsyncEnumerable().ConvertAsync(x =>
		{
			// One ledger request per cached account, passing that account's Id.
			return ApiClient.GeneralLedgers.ListAsync(x.Id);
		}).WhereIsNotNull();
	}
}
