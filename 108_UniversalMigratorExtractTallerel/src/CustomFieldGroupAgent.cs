/*
 * Turns each custom section read from the cache into migration packets. Each section can yield its
 * own category packet, then, for each of its fields, a participation record, a field definition
 * and one preset per dropdown item. Which packets appear depends on the include flags, each read
 * with a default of false, and on whether the section is a collection. A collection section is
 * handled as a custom object and its fields take the section id as parent type. Any other section
 * is handled as a matter section and its fields point at the matter packet table. Packets are
 * yielded lazily, ordered by section, then field, then dropdown item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
namespace UniversalMigrator.Extract.Tallerel.Agents;

using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Tallerel;
using UniversalMigrator.Storage;

internal class CustomFieldGroupAgent :
    Agent<
        CustomSectionJson,
        Include_Any
    >
{
    /// <summary>
    /// Each include flag is set once through init and can be read only by this type and its
    /// subclasses. It is checked through FlagOptions.IsEnabled with false as the fallback.
    /// </summary>
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition
    {
        protected get;
        init;
    }

    public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition
    {
        protected get;
        init;
    }

    public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset
    {
        protected get;
        init;
    }

    public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory
    {
        protected get;
        init;
    }

    public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition
        Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition
    {
        protected get;
        init;
    }

    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
    {
        protected get;
        init;
    }

    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
    {
        protected get;
        init;
    }

    /// <summary>
    /// Source of the sections. GetItemsAsync returns it directly as the item sequence.
    /// </summary>
    public required CustomSectionCache Cache
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CustomSectionJson Group,
        QueryExtractorInputContext InputContext,
        AgentContext AgentContext
    )
    {
        // False when CustomFields is null or empty. Such a section then yields no category packet,
        // and the field loop below runs zero times.
        var HasFields = Group.CustomFields.EmptyIfNull().Any();
        var Id        = $"{Group.Id}";
        // Starts as the section id, so a collection's field definitions get it as Parent.Type. For
        // example, a section with Id 42 gives Parent.Type "42".
        var Parent_Id = $"{Group.Id}";

        var Is_Custom_Object = true;

        // Non-collection sections are matter field groups. They take the matter packet table as
        // parent type and use the matter-side flags below.
        if (!Group.IsCollection)
        {
            Parent_Id        = MigrationDbContextTables.MatterPacket;
            Is_Custom_Object = false;
        }

        // && binds tighter than ||, so this reads as (custom-object flag and collection) or
        // (matter flag and not collection). Only one side can apply to a given section.
        var Is_Custom_Object_Definition = FlagOptions.IsEnabled(Include_CustomObjectCustomFieldDefinition, false)
                                          && Is_Custom_Object
                                          || FlagOptions.IsEnabled(Include_MatterCustomFieldDefinition, false)
                                          && !Is_Custom_Object;

        // Same pairing as above, but for the dropdown presets of each field.
        var Is_Custom_Object_Preset = FlagOptions.IsEnabled(Include_CustomObjectCustomFieldPreset, false)
                                      && Is_Custom_Object
                                      || FlagOptions.IsEnabled(Include_MatterCustomFieldPreset, false)
                                      && !Is_Custom_Object;

        if (FlagOptions.IsEnabled(Include_CustomObjectDefinition, false)
            && HasFields
            && Is_Custom_Object)
        {
            // Custom object definitions carry the serialized section and its view URL as source.
            var Category = new Frame<CustomObjectDefinitionPacket>
            {
                Original =
                {
                    Id            = Id,
                    DisplayOrder  = Group.Position,
                    ReferenceCode = Group.InternalName.Coalesce(),
                    Subject       = Group.Name.Coalesce(),
                    Description   = Group.Notes.Coalesce()
                },
                Source =
                {
                    Content  = Serialize(Group),
                    View_Url = GetViewUrl(Group)
                }
            }.Create();

            yield return Category;
        }

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldCategory, false)
            && HasFields
            && !Is_Custom_Object)
        {
            // Matter categories have no view URL. Their parent type is the matter packet table.
            var Category = new Frame<CustomFieldCategoryPacket>
            {
                Original =
                {
                    Id            = Id,
                    DisplayOrder  = Group.Position,
                    ReferenceCode = Group.InternalName.Coalesce(),
                    Subject       = Group.Name.Coalesce(),
                    Description   = Group.Notes.Coalesce(),
                    Parent =
                    {
                        Type = Parent_Id
                    }
                },
                Source =
                {
                    Content = Serialize(Group)
                }
            }.Create();

            yield return Category;
        }

        foreach
        (
            var Field
            in Group.CustomFields.EmptyIfNull()
        )
        {
            var Field_Id = $"{Field.Id}";

            // Links the field to this section's category by the section id. The field's own id
            // serves as both the record id and the participant id. The participant type is the
            // field definition table.
            if (FlagOptions.IsEnabled(Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition, false)
                && Parent_Id == MigrationDbContextTables.MatterPacket)
            {
                var Participant = new Frame<CustomFieldCategoryParticipatingEntityPacket>
                {
                    Original =
                    {
                        Id = Field_Id,

                        CustomFieldCategory =
                        {
                            Id = Id
                        },

                        Participant =
                        {
                            Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
                            Id   = Field_Id
                        }
                    }
                }.Create();

                yield return Participant;
            }

            if (Is_Custom_Object_Definition)
            {
                // Maps the source field type onto the packet's Kind through GetFieldType.
                var Kind = GetFieldType(Field.CustomFieldType);

                // Obsolete fields are still emitted, with status Deleted rather than being
                // dropped.
                var Category = new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Status = (Field.IsObsolete
                            ? PacketStatus.Deleted
                            : PacketStatus.Active),
                        Id            = Field_Id,
                        Kind          = Kind,
                        DisplayOrder  = Field.OrderInRow,
                        ReferenceCode = Field.InternalName.Coalesce(),
                        Subject       = Field.Name.Coalesce(),
                        Description   = Field.Instructions.Coalesce(),
                        Required      = Field.IsRequired,
                        Parent =
                        {
                            Type = Parent_Id
                        }
                    },
                    Source =
                    {
                        Content = Serialize(Field)
                    }
                }.Create();

                yield return Category;
            }

            // This only skips the dropdown loop for the current field. Its participation record
            // and definition have already been yielded above.
            if (!Is_Custom_Object_Preset)
            {
                continue;
            }

            foreach
            (
                var (Position_Item, Item)
                in Field.DropdownItems.EmptyIfNull().WithIndexes()
            )
            {
                // The preset id is built from the field id and the item text. Two identical items
                // under one field would therefore share an id. DisplayOrder takes the position
                // supplied by WithIndexes.
                var Option = new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id           = Frame.AggregateId(Field_Id, Item),
                        DisplayOrder = Position_Item,
                        Subject      = Item.Coalesce(),
                        CustomFieldDefinition =
                        {
                            Id = Field_Id
                        }
                    }
                }.Create();

                yield return Option;
            }
        }
    }

    /// <summary>
    /// Every section from the cache reaches ConvertItemAsync. All filtering by flags happens there.
    /// </summary>
    protected override IAsyncEnumerable<CustomSectionJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
