/*
 * Yields every invoice balance when billing is enabled. It uses a single list request with an
 * empty first argument, four true flags, no date range, starting index zero and no page size.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.InvoiceBalances;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

using UniversalMigrator.Connectivity.FirmCentral;

/// <summary>
/// Obtains the entire list of <see cref="InvoiceBalanceJson"/>.
/// </summary>  
internal class InvoiceApiQuery : ApiQuery<InvoiceBalanceJson>
{
	public required FeatureApiCache Features { protected get; init; }

	protected override async IAsyncEnumerable<InvoiceBalanceJson> GetValuesAsync(
		ApiClient ApiClient,
		CancellationToken Token)
	{
		if (Features.HasFeature_Billing)
		{
			CollectionResponseJson<InvoiceBalanceJson> query = await ApiClient.Invoices.ListAsync(
				"",
				true, true, true, true,
				StartDate: null,
				EndDate: null,
				StartingIndex: 0, ResultsPerPage: null);

			// A null response or a null collection yields nothing. Distinct drops repeated
			// balances and keeps them in the order they first appear.
			if (query?.Collection is not null)
			{
				foreach (InvoiceBalanceJson item in query.Collection.Value.Distinct().ToLinkedList())
				{
					yield return item;
				}
			}
		}
	}
}
