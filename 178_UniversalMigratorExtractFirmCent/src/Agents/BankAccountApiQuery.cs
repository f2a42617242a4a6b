/*
 * Streams bank accounts from the API client, but only when the cached feature set reports the
 * accounting feature; otherwise the sequence ends without calling the bank account endpoint.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.BankAccounts;

namespace UniversalMigrator.Extract.FirmCentral.Agents;
internal class BankAccountApiQuery : ApiQuery<BankAccountJson>
{
	public required FeatureApiCache Features { protected get; init; }

	protected override async IAsyncEnumerable<BankAccountJson> GetValuesAsync(ApiClient ApiClient, [EnumeratorCancellation] CancellationToken Token)
	{
		if (Features.HasFeature_Accounting)
			foreach (BankAccountJson? Item in (await ApiClient.BankAccounts.ListAsync(Token).DefaultAwait()).EmptyIfNull())
				yield return Item;
	}
}
