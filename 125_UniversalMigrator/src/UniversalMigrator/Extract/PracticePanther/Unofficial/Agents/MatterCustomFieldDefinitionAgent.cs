/*
 * Supplies cached custom field definition records and hands each one to a shared helper, along
 * with the on/off state of the definition and preset include switches.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class MatterCustomFieldDefinitionAgent : Agent<CustomFieldDefinitionListJson, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	public required MatterCustomFieldDefinitionListApiCache Cache { protected get; init; }

	protected override IAsyncEnumerable<object?> ConvertItemAsync(CustomFieldDefinitionListJson Input, QueryExtractorInputContext InputContext)
	{
		// Both switch states are read for every item, and all conversion work is left to the
		// helper.
		return AgentHelpers.ConvertItemsAsync(Input, InputContext, Include_MatterCustomFieldDefinition.IsEnabled(), Include_MatterCustomFieldPreset.IsEnabled());
	}

	protected override IAsyncEnumerable<CustomFieldDefinitionListJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}
