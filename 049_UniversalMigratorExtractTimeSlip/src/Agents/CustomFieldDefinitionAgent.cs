/*
 * Turns each cached legacy custom field definition into migration packets, once for every entity
 * type that GetCustomFieldDefinitionTypes returns for the item's ParentType. For each type, the
 * field's FieldType and the include settings for that type decide which packets are yielded:
 * category packets from group headers, definition packets, packets linking a definition to its
 * category, and preset packets for list options. Ids come from GetCustomFieldDefinitionId and
 * GetCustomFieldGroupId, which both take the type as an argument. The items come straight from the
 * injected cache.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TimeSlips.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TimeSlips.Agents;

internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinition, Include_Any>
{

    /// <summary>
    /// Category include settings are checked only for GroupHeaders items, to decide whether
    /// category packets are yielded for a given type.
    /// </summary>
    public required Include_ContactCustomFieldCategory Include_ContactCustomFieldCategory { protected get; init; }
    public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }
    public required Include_UserCustomFieldCategory Include_UserCustomFieldCategory { protected get; init; }
    /// <summary>
    /// These settings decide whether each non-header field gets a packet linking it to the category
    /// named by its GroupIndex.
    /// </summary>
    public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
    public required Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// These settings decide whether each non-header field gets its own definition packet.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// Preset include settings are checked only for List fields.
    /// </summary>
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    public required Include_UserCustomFieldPreset Include_UserCustomFieldPreset { protected get; init; }

    /// <summary>
    /// Cache is the only item source, because GetItemsAsync returns it unchanged.
    /// </summary>
    public required CustomFieldDefinitionCache Cache { protected get; init; }


    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
    {

        // Every packet below is built once for each type, so one legacy field can yield a separate
        // set of packets for each of its parent types.
        foreach (string type in GetCustomFieldDefinitionTypes(Input.ParentType))
        {

            string id = GetCustomFieldDefinitionId(Input.FieldIndex, type);
            string groupId = GetCustomFieldGroupId(Input.GroupIndex, type);
            // List maps to the preset packet table name and User maps to the user packet table
            // name instead of a packet kind. Percent and Number both map to Number. GroupHeaders
            // is not listed, so it falls to Unknown, but header items never reach the definition
            // packet.
            string fieldKind = Input.FieldType switch
            {

                CustomFieldDefinitionType.Text =>
                CustomFieldDefinitionPacketKind.TextLine,

                CustomFieldDefinitionType.Date =>
                CustomFieldDefinitionPacketKind.Date,

                CustomFieldDefinitionType.List =>
                MigrationDbContextTables.CustomFieldPresetPacket,

                CustomFieldDefinitionType.Percent =>
                CustomFieldDefinitionPacketKind.Number,

                CustomFieldDefinitionType.Money =>
                CustomFieldDefinitionPacketKind.Money,

                CustomFieldDefinitionType.Number =>
                CustomFieldDefinitionPacketKind.Number,

                CustomFieldDefinitionType.Hours =>
                CustomFieldDefinitionPacketKind.Time,

                CustomFieldDefinitionType.User =>
                MigrationDbContextTables.UserPacket,

                _ =>
                CustomFieldDefinitionPacketKind.Unknown

            };

            // A GroupHeaders item carries its headings in Extra. Each heading's paired index goes
            // through GetCustomFieldGroupId, the same call that builds groupId. A heading's
            // category id therefore matches the groupId of fields whose GroupIndex equals that
            // index.
            if (Input.FieldType == CustomFieldDefinitionType.GroupHeaders &&
                (Include_ContactCustomFieldCategory.Includes_Parent(type) ||
                Include_MatterCustomFieldCategory.Includes_Parent(type) ||
                Include_UserCustomFieldCategory.Includes_Parent(type)))
            {

                foreach ((int groupIndex, string groupHeading) in Input.Extra.WithIndexes())
                {

                    yield return new Frame<CustomFieldCategoryPacket>()
                    {
                        Original =
                        {
                            Id = GetCustomFieldGroupId(groupIndex, type),
                            Subject = groupHeading,
                        },
                    }.Create();

                }

            }

            // A definition packet is yielded for every field kind except headers, including kinds
            // that map to Unknown.
            if (Input.FieldType != CustomFieldDefinitionType.GroupHeaders &&
                (Include_ContactCustomFieldDefinition.Includes_Parent(type) ||
                Include_MatterCustomFieldDefinition.Includes_Parent(type) ||
                Include_UserCustomFieldDefinition.Includes_Parent(type)))
            {

                yield return new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = id,
                        Kind = fieldKind,
                        DisplayOrder = Input.FieldIndex,
                        Subject = Input.Subject,
                        Required = Input.Required,
                        Parent =
                        {
                            Type = type,
                        },
                    },
                }.Create();

            }

            if (Input.FieldType != CustomFieldDefinitionType.GroupHeaders &&
                (Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(type) ||
                Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(type) ||
                Include_UserCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(type)))
            {

                // The link packet reuses the definition id as its own Id and as the participant
                // Id, and it names the definition packet table as the participant Type.
                yield return new Frame<CustomFieldCategoryParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = id,
                        CustomFieldCategory =
                        {
                            Id = groupId,
                        },
                        Participant =
                        {
                            Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
                            Id = id,
                        },
                    },
                }.Create();

            }

            // For List fields, Extra holds the option names that become presets of this
            // definition.
            if (Input.FieldType == CustomFieldDefinitionType.List &&
                (Include_ContactCustomFieldPreset.Includes_Parent(type) ||
                Include_MatterCustomFieldPreset.Includes_Parent(type) ||
                Include_UserCustomFieldPreset.Includes_Parent(type)))
            {

                // Distinct runs before indexing, so a repeated name makes only one preset and
                // display orders have no gaps. For example, Extra of A, B, A yields A at index 0
                // and B at index 1. The preset Id is aggregated from the definition id and the
                // name, so repeated names would otherwise share one Id.
                foreach ((int presetIndex, string presetName) in Input.Extra.Distinct().WithIndexes())
                {

                    yield return new Frame<CustomFieldPresetPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, presetName),
                            DisplayOrder = presetIndex,
                            Subject = presetName,
                            CustomFieldDefinition =
                            {
                                Id = id,
                            },
                        },
                    }.Create();

                }

            }

        }

    }

    /// <summary>
    /// The cancellation token is not passed on to the cache.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldDefinition> GetItemsAsync(CancellationToken Token) =>
        Cache;

}
