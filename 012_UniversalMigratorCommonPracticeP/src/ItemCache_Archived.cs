/*
 * Gathers the item ids that time and fee activities point to, as a GetCache over ItemJson paired
 * with ItemCache_Active. Both injected caches feed one HashSet, so an item used by a time activity
 * and a fee activity appears once.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Options;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, Options, Serializable]
[TestReference(typeof(ItemCache_Active))]
public partial class ItemCache_Archived : GetCache<ItemJson, ItemCache_Active> {
	[ReferenceDependency(typeof(TimeActivityCache_Active))]
	[Serializable]
	public required TimeActivityCache Cache01 { protected get; init; }

	[ReferenceDependency(typeof(FeeActivityCache_Active))]
	[Serializable]
	public required FeeActivityCache Cache02 { protected get; init; }

	protected override IEnumerable<string?> GetAllIds()
	{
		var Output = new HashSet<string?>();

		Output.Add(Cache01.Values.Select(x => x.Item_Ref?.Id));
		Output.Add(Cache02.Values.Select(x => x.Item_Ref?.Id));

		return Output;
	}
}
