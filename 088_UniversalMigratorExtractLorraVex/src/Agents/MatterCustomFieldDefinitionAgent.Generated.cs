/*
 * Turns each cached matter custom field definition into packets. It emits a definition packet
 * parented to the matter table and, for picklist or value-code kinds, one preset packet per
 * allowed choice. Each packet type has its own include switch, so definitions and presets can be
 * turned on or off separately. Preset ids are built from both the definition id and the choice's
 * id, and each preset points back to its definition by id.
 */
namespace UniversalMigrator.Extract.LorraVex.Agents;

using global::System.Linq;
using global::UniversalMigrator.Agents;
using global::UniversalMigrator.Extract.LorraVex.Legacy;
using global::UniversalMigrator.Storage;

internal class MatterCustomFieldDefinitionAgent : Agent<MatterCustomFieldDefinition, Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    /// <summary>
    /// Source of the definitions that GetItemsAsync feeds into ConvertItemAsync.
    /// </summary>
    public required CustomFieldDefinitionCache Cache { protected get; init; }

    /// <summary>
    /// Every value code in this cache becomes a preset of each ValueCode-kind definition, because
    /// no per-definition filter is applied.
    /// </summary>
    public required MatterValueCodeCache MatterValueCodes { protected get; init; }

    /// <summary>
    /// Looked up by the definition's PicklistId to find that definition's picklist choices.
    /// </summary>
    public required PicklistItemCache_ByPicklistId PicklistItems { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterCustomFieldDefinition Input,
        QueryExtractorInputContext InputContext)
    {
        var Id = Input.Id;

        if (this.Include_MatterCustomFieldDefinition.IsEnabled())
        {
            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = Id,
                    Kind =
                        GetCustomFieldDefinitionPacketKind(
                            Input.Kind,
                            Input.MaxLength),
                    Subject = Input.Subject,

                    Parent =
                    {
                        Type = MigrationDbContextTables.MatterPacket,
                    },
                },
            }
            .WithMeta(Input)
            .Create();
        }

        // Picklist and ValueCode are tested by equality, so at most one preset branch runs for a
        // definition, and other kinds get no presets.
        if (this.Include_MatterCustomFieldPreset.IsEnabled() && Input.Kind == CustomFieldDefinitionKind.Picklist)
        {
            // For some reason here we're using the PicklistItem kind for the value
            // instead of 'blocks' or 'customfield' but here we are
            foreach (var PicklistItem in this.PicklistItems.ByIds[Input.PicklistId])
            {
                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Status =
                            PicklistItem.IsActive
                            ? PacketStatus.Active
                            : PacketStatus.Deleted,

                        Id = Frame.AggregateId(Id, PicklistItem.Id),

                        Subject = PicklistItem.Subject,

                        CustomFieldDefinition =
                        {
                            Id = Id,
                        },
                    }
                }
                .WithMeta(PicklistItem)
                .Create();
            }
        }

        if (this.Include_MatterCustomFieldPreset.IsEnabled() && Input.Kind == CustomFieldDefinitionKind.ValueCode)
        {
            foreach (var MatterValueCode in this.MatterValueCodes.Values)
            {
                // Unlike picklist presets, these carry a ReferenceCode and set no Status.
                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Id, MatterValueCode.Id),
                        ReferenceCode = MatterValueCode.ReferenceCode,
                        Subject = MatterValueCode.Subject,

                        CustomFieldDefinition =
                        {
                            Id = Id,
                        },
                    },
                }
                .WithMeta(MatterValueCode)
                .Create();
            }
        }
    }

    protected override IAsyncEnumerable<MatterCustomFieldDefinition> GetItemsAsync(CancellationToken Token)
    {
        // Sequence comes from the cache's SafeValues, wrapped as an async enumerable.
        return
            this.Cache
            .SafeValues
            .ToAsyncEnumerable();
    }
}
