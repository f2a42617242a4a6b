/*
 * Lists general ledger accounts when the accounting feature is on, and wraps that query in a
 * string-keyed dictionary cache that other queries read from.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.GeneralLedgerAccounts;

namespace UniversalMigrator.Extract.FirmCentral.Agents;
internal class GeneralLedgerAccountApiCache : AsyncDictionary<string, GeneralLedgerAccountJson, GeneralLedgerAccountJson>.FromQuery<GeneralLedgerAccountApiQuery>;
internal class GeneralLedgerAccountApiQuery : ApiQuery<GeneralLedgerAccountJson>
{
	public required FeatureApiCache Features { protected get; init; }

	protected override async IAsyncEnumerable<GeneralLedgerAccountJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		// Without the accounting feature the sequence is empty and the account list endpoint is
		// never called.
		if (Features.HasFeature_Accounting)
			foreach (GeneralLedgerAccountJson? Item in (await ApiClient.GeneralLedgerAccounts.ListAsync(Token).DefaultAwait()).EmptyIfNull())
				yield return Item;
	}
}
