using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Matters.List;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;


internal class MatterListApiCache :
	Agents.ApiCache<MatterJson, string>
{
	public required Filter_Ids<MatterPacket, string> Filter_Ids { protected get; init; }


	/// <summary>
	/// Pages through active matters 100 at a time, starting at the first, then narrows them to the
	/// configured ids.
	/// </summary>
	protected override IAsyncEnumerable<MatterJson> GetValuesAsync(ApiClient ApiClient)
	{
		var Async = ApiClient.Matters.ListAsync(
			SkipPaging: 0,
			LimitPaging: 100,
			Filter: Filter_Active(),
			Type: Filter_Type(),
			StorageType: Filter_StorageType());

		Async = Filter_Ids.ApplyFilterAsync(Async);

		return Async;
	}
}
