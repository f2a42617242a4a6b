/*
 * Re-indexes every matter picklist value read from MatterPicklistValueCache by the pair of matter
 * id and picklist type, so a matter's value for one picklist type can be fetched directly.
 */
using System;
using System.Collections.Generic;
using U = UniversalMigrator.Extract.PeldaRix.Legacy;

namespace UniversalMigrator.Extract.PeldaRix.Agents;

internal class MatterPicklistValueCache_ByCaseByType : System.Threading.Tasks.AsyncLookup<(long MatterId, U.PicklistType Type), U.MatterPicklistValue>
{
	public required MatterPicklistValueCache Cache { protected get; init; }
	protected override (long MatterId, U.PicklistType Type) GetId(U.MatterPicklistValue Input) => new(Input.MatterId, Input.PicklistType);
	protected override IAsyncEnumerable<U.MatterPicklistValue> GetValuesAsync() => Cache;
}
