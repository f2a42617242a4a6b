/*
 * Lists matters from the API starting at index 0 with 100 per page, limited by the active and
 * matter type filters, then narrowed by id.
 */
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;


internal partial class MatterListApiCache :
	Agents.ApiCache<MatterJson, string>
{
	public required Filter_Ids<MatterPacket, string> Filter_Ids { protected get; init; }


	protected override IAsyncEnumerable<MatterJson> GetValuesAsync(ApiClient ApiClient)
	{
		var Async = ApiClient.Matters.ListAsync(
			startIndex: 0,
			resultsPerPage: 100,
			filters: Filter_Active(),
			matterType: Filter_Type());

		// The id filter wraps the stream, so only matters that pass it reach the cache.
		Async = Filter_Ids.ApplyFilterAsync(Async);

		return Async;
	}
}
