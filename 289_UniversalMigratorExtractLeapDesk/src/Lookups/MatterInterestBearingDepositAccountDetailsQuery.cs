/*
 * Fetches the interest-bearing deposit details for the matter ids held in the cache. It runs one
 * API request per id, as many at once as AgentConcurrency.WebRequests allows, and leaves out null
 * responses.
 */
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
internal class MatterInterestBearingDepositAccountDetailsQuery : ApiQuery<InterestBearingDepositResponseJson>
{
	public required MatterIdCache Cache { protected get; init; }

	/// <summary>
	/// A null Values collection is turned into an empty sequence, so no requests are made. The
	/// concurrency limit is read through a delegate each time it is needed.
	/// </summary>
	protected override IAsyncEnumerable<InterestBearingDepositResponseJson> GetValuesAsync(IApiClient ApiClient, CancellationToken Token)
		=> Cache.Values.EmptyIfNull().Select(x => x ?? Error.ShouldNotBeCalled()).ToAsyncEnumerable().ConvertAsync(async x => await ApiClient.InterestBearingDeposit.GetAsync(x), () => AgentConcurrency.WebRequests).WhereIsNotNull();
}
