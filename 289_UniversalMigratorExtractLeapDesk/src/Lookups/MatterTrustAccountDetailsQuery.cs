/*
 * Fetches the trust ledger details for the matter ids held in the cache. It runs one API request
 * per id, as many at once as AgentConcurrency.WebRequests allows, and discards null responses.
 */
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Trust;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
internal class MatterTrustAccountDetailsQuery : ApiQuery<TrustResponseJson>
{
	public required MatterIdCache Cache { protected get; init; }

	/// <summary>
	/// The input is handled the same way as the interest-bearing deposit query, but each id goes to
	/// ApiClient.TrustLedger instead.
	/// </summary>
	protected override IAsyncEnumerable<TrustResponseJson> GetValuesAsync(IApiClient ApiClient, CancellationToken Token)
		=> Cache.Values.EmptyIfNull().Select(x => x ?? Error.ShouldNotBeCalled()).ToAsyncEnumerable().ConvertAsync(async x => await ApiClient.TrustLedger.GetAsync(x), () => AgentConcurrency.WebRequests).WhereIsNotNull();
}
