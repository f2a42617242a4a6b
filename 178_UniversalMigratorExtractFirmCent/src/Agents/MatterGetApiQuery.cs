using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Matters.Item;

namespace UniversalMigrator.Extract.FirmCentral.Agents;


/// <summary>
/// Fetches full details for every matter already held in the matter list cache.
/// </summary>
internal class MatterGetApiQuery :
	Agents.ApiQuery<MatterJson>
{
	public required Agents.MatterListApiCache Cache { init; protected get; }


	/// <summary>
	/// Blank ids are skipped before any request, and matters whose lookup returns null are dropped
	/// from the results.
	/// </summary>
	protected override IAsyncEnumerable<MatterJson> GetValuesAsync(ApiClient ApiClient, CancellationToken Token)
	{
		// This is 'the return to enable ConvertAsync'-method, but trivial, it's just Get all by their ids we pulled earlier
		return Cache.SafeValues
			.Select(x => x.Id)
			.WhereIsNotBlank()
			.ToAsyncEnumerable()
			.ConvertAsync(async x => await ApiClient.Matters.GetAsync(x), Proposed_Concurrency: () => AgentConcurrency.WebRequests)
			.WhereIsNotNull();
	}
}
