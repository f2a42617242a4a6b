/*
 * Maps each stored custom field value row to a custom field value packet whose parent is a matter,
 * when the matter custom field flag is enabled.
 */
namespace UniversalMigrator.Extract.PcLaw2021.Agents;

using Legacy;

using Include = UniversalMigrator.Agents.Include_Any;

using static FrameExtensions;
using static UniversalMigrator.Agents.FlagOptions;

internal class MatterCustomFieldValueAgent : Agent<CustomFieldValue, Include> {

    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldValue Input, QueryExtractorInputContext InputContext) {

        var packetId = $"{Input.Id}";
        
        if (Include_MatterCustomFieldValue.IsEnabled()) {

            var packet = new CustomFieldValuePacket {
                
                Id = packetId,
                Value = Input.Value,
                Parent = PolymorphicIds.From($"{Input.ParentId}", MigrationDbContextTables.MatterPacket),
                CustomFieldDefinition = {
                    Id = Frame.AggregateId($"{Input.TabId}", $"{Input.FieldId}"),
                }
            };

            yield return packet.CreateIfValid();
        }
    }
}
