/*
 * Yields ApInvoiceJson records from a single ListAsync call on the API client, gated by the
 * Features cache so that nothing is fetched when HasFeature_Accounting is false.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// An agent that executes queries and returns <see
/// cref="ApInvoiceJson"/> data.
/// </summary>
internal class ApInvoiceApiQuery : ApiQuery<ApInvoiceJson>
{
	public required FeatureApiCache Features { protected get; init; }

	protected override async IAsyncEnumerable<ApInvoiceJson> GetValuesAsync(
		ApiClient ApiClient, CancellationToken Token)
	{
		if (Features.HasFeature_Accounting)
		{
			ImmutableArray<ApInvoiceJson>? AllInvoices =
				await ApiClient.ApInvoices.ListAsync(Token).DefaultAwait();
			// A null list from ListAsync becomes an empty sequence here, so the query yields
			// nothing instead of failing.
			foreach (ApInvoiceJson Invoice in AllInvoices.EmptyIfNull())
			{
				yield return Invoice;
			}
		}
	}
}
