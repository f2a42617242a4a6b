/*
 * Feeds matter custom field definitions from MatterCustomFieldDefinitionCache into the shared
 * custom field helper. The helper yields definition and preset frames for the matter packet type.
 * Each of the two include flags decides whether its kind of frame is produced.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Alvonix.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.Alvonix.Agents;

// MatterCustomFieldDefinitionAgent: legacy.CustomFieldDefinition → CustomFieldDefinition + CustomFieldPreset packets.
internal class MatterCustomFieldDefinitionAgent : Agent<CustomFieldDefinition, Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required CustomFieldTypeCache CustomFieldTypes { protected get; init; }
    public required MatterCustomFieldDefinitionCache Cache { protected get; init; }

    /// <summary>
    /// CustomFieldHelpers returns the frames as a plain sequence, and ToAsyncEnumerable adapts them
    /// to the agent's asynchronous contract.
    /// </summary>
    protected override IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
        => CustomFieldHelpers.CreateFrame(
                Input,
                MigrationDbContextTables.MatterPacket,
                CustomFieldTypes,
                FlagOptions.IsEnabled(Include_MatterCustomFieldDefinition),
                FlagOptions.IsEnabled(Include_MatterCustomFieldPreset)).ToAsyncEnumerable();

    /// <summary>
    /// Items are drawn from the cache itself instead of the base agent's own item source.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldDefinition> GetItemsAsync(CancellationToken Token) => Cache;
}
