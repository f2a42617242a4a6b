/*
 * Yields the matter ids produced by the base conflict-report cache after passing the whole async
 * stream through the injected Filter_Matter_Ids filter.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class MatterIdCache
    : MatterIdCache_ConflictReport
{
	public required Filter_Ids<MatterPacket, string> Filter_Matter_Ids
		{ protected get; init; }

	protected override IAsyncEnumerable<string> GetValuesAsync(IApiClient ApiClient)
	{
		var Ids = base.GetValuesAsync(ApiClient);
		// The identity selector makes each id string serve as its own filter key.
		Ids = Filter_Matter_Ids.ApplyFilterAsync (Ids, x => x);

		return Ids;
	}
}
