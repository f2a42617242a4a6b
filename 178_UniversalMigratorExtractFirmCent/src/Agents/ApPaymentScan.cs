/*
 * Two chained queries: ApPaymentSummaryApiQuery lists payment summaries when HasFeature_Accounting
 * is set, and ApPaymentApiQuery reads those summaries through its Cache property and fetches each
 * full payment by the summary's Id, passing AgentConcurrency.WebRequests to ConvertAsync.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

/// <summary>
/// An agent that executes queries and returns <see cref="ApPaymentJson"/>
/// data.
/// </summary>
internal class ApPaymentApiQuery : ApiQuery<ApPaymentJson>
{
	public required ApPaymentSummaryApiQuery Cache { protected get; init; }

	/// <summary>
	/// WhereIsNotNull drops payments whose GetAsync result is null, so the output can hold fewer
	/// records than the summary list.
	/// </summary>
	protected override IAsyncEnumerable<ApPaymentJson> GetValuesAsync(
		ApiClient ApiClient, CancellationToken Token) =>
		Cache.ConvertAsync(Summary => ApiClient.ApPayments.GetAsync(Summary.Id),
			() => AgentConcurrency.WebRequests).WhereIsNotNull();
}

/// <summary>
/// An agent that executes queries and returns <see
/// cref="ApPaymentSummaryJson"/> data.
/// </summary>
internal class ApPaymentSummaryApiQuery : ApiQuery<ApPaymentSummaryJson>
{
	public required FeatureApiCache Features { protected get; init; }

	protected override async IAsyncEnumerable<ApPaymentSummaryJson> GetValuesAsync(
		ApiClient ApiClient, CancellationToken Token)
	{
		if (Features.HasFeature_Accounting)
		{
			ImmutableArray<ApPaymentSummaryJson>? AllPayments = await ApiClient
				.ApPayments.ListAsync(Token).DefaultAwait();
			// EmptyIfNull turns a null list into zero yielded summaries, which also leaves
			// ApPaymentApiQuery with nothing to fetch.
			foreach (ApPaymentSummaryJson Payment in AllPayments.EmptyIfNull())
			{
				yield return Payment;
			}
		}
	}
}
