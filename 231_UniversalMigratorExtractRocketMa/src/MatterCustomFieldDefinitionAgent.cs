/*
 * Feeds matter custom field definitions from the cache into the shared conversion routine, naming
 * the matter packet type as their parent and passing the two include switches that decide whether
 * definitions and their presets are emitted.
 */
namespace UniversalMigrator.Extract.RocketMatter.Agents;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.RocketMatter.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;

internal class MatterCustomFieldDefinitionAgent : Agent<CustomFieldDefinitionJson, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
	public required MatterCustomFieldDefinitionApiCache Cache { protected get; init; }

	/// <summary>
	/// Both switches are evaluated on each call and handed over as plain booleans, so the shared
	/// routine never sees the include objects.
	/// </summary>
	protected override IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionJson Input, AgentContext InputContext) =>
		ConvertItemsAsync(
			Input: Input,
			InputContext: InputContext,
			ParentType: MigrationDbContextTables.MatterPacket,
			Include_CustomFieldDefinition: Include_MatterCustomFieldDefinition.IsEnabled(),
			Include_CustomFieldPreset: Include_MatterCustomFieldPreset.IsEnabled());
	protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token) => Cache;
}
