/*
 * Lookup of matter sub-statuses by their name attribute, filled by enumerating the sub-status
 * cache. Names are compared with invariant culture and no case, so Open and OPEN share one key.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.Lawmatics;

namespace UniversalMigrator.Common.Lawmatics.Agents;

public class MatterSubStatusApiCache_ByName : AsyncLookup<string, MatterSubStatusJson>
{
	public required MatterSubStatusApiCache Cache { protected get; init; }

	protected override string? GetId(MatterSubStatusJson Input) => Input.Attributes?.Name;
	protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
	
	protected override IAsyncEnumerable<MatterSubStatusJson> GetValuesAsync() => Cache;
}
