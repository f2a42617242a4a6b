/*
 * Converts one source field definition into zero or more migration frames: a custom-field
 * definition frame, then one preset frame per drop-down value. ConvertItemAsync first asks the
 * overridable IsCustomField and the abstract GetParentType. It then maps the source data type to a
 * kind, and only a kind other than Unknown lets anything be yielded. The four required Include_
 * filters gate the definition and the presets separately, by parent type. Subclasses supply the
 * parent type, the custom-field test and the item source, and the presets point back at their
 * definition through the shared frame id.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents
{
    /// <summary>
    /// Base for agents whose input items are FieldDefinitionJson; TOptions is handed through to
    /// Agent and is only constrained to be a reference type.
    /// </summary>
    internal abstract class CustomFieldDefinitionAgent<TOptions>
        : Agent<
            FieldDefinitionJson,
            TOptions
            >
        where TOptions : class
    {
        /// <summary>
        /// Default custom-field test, delegating to IsCustomField_Base; subclasses override it with
        /// a parent-specific test, and a false result makes ConvertItemAsync yield nothing for the
        /// item.
        /// </summary>
        protected virtual bool IsCustomField
        (
            FieldDefinitionJson Input
        )
        {
            return IsCustomField_Base(Input);
        }

        /// <summary>
        /// The result is written to Parent.Type on the definition frame and passed to every
        /// Includes_Parent check, so it decides which of the four filters can admit the item's
        /// output.
        /// </summary>
        protected abstract String GetParentType
            (FieldDefinitionJson Input);

        /// <summary>
        /// This filter and Include_MatterCustomFieldDefinition are OR-ed to decide whether the
        /// definition frame is yielded; as required init-only properties, all four filters must be
        /// set in the object initializer and cannot change afterwards.
        /// </summary>
        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
        {
            protected get; init;
        }

        /// <summary>
        /// This filter and Include_MatterCustomFieldPreset are OR-ed, independently of the
        /// definition filters, to decide whether drop-down presets are yielded.
        /// </summary>
        public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
        {
            protected get; init;
        }

        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
        {
            protected get; init;
        }

        public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
        {
            protected get; init;
        }

        /// <summary>
        /// Lazily yields the frames for one input: nothing when the field is not custom or its kind
        /// maps to Unknown, otherwise at most one definition followed by one preset per drop-down
        /// value. Example: an included SingleSelect field with two drop-down entries yields one
        /// TextLine definition and then two presets, all tied to the same frame id.
        /// </summary>
        protected override async IAsyncEnumerable<Object> ConvertItemAsync
        (
            FieldDefinitionJson Input,
            AgentContext InputContext
        )
        {
            // A null Input.Id falls back to Guid_.Empty_String here, while ReferenceCode below
            // goes through Coalesce instead. The same frame id is reused as each preset's
            // CustomFieldDefinition.Id, which links the presets to their definition.
            String
                lFrameId =
                    Input.Id ??
                    Guid_.Empty_String;

            Boolean
                lIsCustomField;

            lIsCustomField =
                this.IsCustomField(Input);

            // Non-custom fields fall through to the end of the iterator and produce an empty
            // sequence.
            if (lIsCustomField)
            {
                String
                    lParentType;

                lParentType =
                    this.GetParentType(Input);

                String
                    lKind;

                // Several source types collapse onto one kind: MultiSelect and SingleSelect both
                // become TextLine, and Number and Decimal both become Number.
                switch (Input.DataType)
                {
                    case FieldDefinitionDataType.TextLine:
                        lKind =
                            CustomFieldDefinitionPacketKind.TextLine;

                        break;

                    case FieldDefinitionDataType.Number:
                        lKind =
                            CustomFieldDefinitionPacketKind.Number;

                        break;

                    case FieldDefinitionDataType.Boolean:
                        lKind =
                            CustomFieldDefinitionPacketKind.CheckBox;

                        break;

                    // Lookup fields take the target's table name as their kind. Contact, matter
                    // and user targets map to fixed packet table names, and any other target
                    // object id is turned into a kind by GetCustomObjectDefinitionId.
                    case FieldDefinitionDataType.Lookup:
                        {
                            if (Input.DataType_IsLookup_ObjectDefinitionId == ProtectedObjectDefinitionTables.Contacts)
                            {
                                lKind =
                                    MigrationDbContextTables.ContactPacket;
                            }
                            else
                            if (Input.DataType_IsLookup_ObjectDefinitionId == ProtectedObjectDefinitionTables.Matters)
                            {
                                lKind =
                                    MigrationDbContextTables.MatterPacket;
                            }
                            else
                            if (Input.DataType_IsLookup_ObjectDefinitionId == ProtectedObjectDefinitionTables.Users)
                            {
                                lKind =
                                    MigrationDbContextTables.UserPacket;
                            }
                            else
                            {
                                lKind =
                                    Agent<FieldDefinitionJson, TOptions>.GetCustomObjectDefinitionId(Input.DataType_IsLookup_ObjectDefinitionId);
                            }
                        }

                        break;

                    case FieldDefinitionDataType.MultiSelect:
                        lKind =
                            CustomFieldDefinitionPacketKind.TextLine;

                        break;

                    case FieldDefinitionDataType.SingleSelect:
                        lKind =
                            CustomFieldDefinitionPacketKind.TextLine;

                        break;

                    // Lookup single-select fields get the preset packet table name as their kind
                    // rather than a CustomFieldDefinitionPacketKind value.
                    case FieldDefinitionDataType.LookupSingleSelect:
                        lKind =
                            MigrationDbContextTables.CustomFieldPresetPacket;

                        break;

                    case FieldDefinitionDataType.DateTime:
                        lKind =
                            CustomFieldDefinitionPacketKind.DateTime;

                        break;

                    case FieldDefinitionDataType.Date:
                        lKind =
                            CustomFieldDefinitionPacketKind.Date;

                        break;

                    case FieldDefinitionDataType.TextBlock:
                        lKind =
                            CustomFieldDefinitionPacketKind.TextArea;

                        break;

                    case FieldDefinitionDataType.Decimal:
                        lKind =
                            CustomFieldDefinitionPacketKind.Number;

                        break;

                    case FieldDefinitionDataType.Email:
                        lKind =
                            CustomFieldDefinitionPacketKind.EmailAddress;

                        break;

                    case FieldDefinitionDataType.Phone:
                        lKind =
                            CustomFieldDefinitionPacketKind.PhoneNumber;

                        break;

                    case FieldDefinitionDataType.Url:
                        lKind =
                            CustomFieldDefinitionPacketKind.WebAddress;

                        break;

                    // Both the Unknown type and any data type not listed above become Unknown,
                    // which the check below turns into no output at all, not even presets.
                    case FieldDefinitionDataType.Unknown:
                        lKind =
                            CustomFieldDefinitionPacketKind.Unknown;

                        break;

                    default:
                        lKind =
                            CustomFieldDefinitionPacketKind.Unknown;

                        break;
                }

                // This is the only check on the kind: every other kind, including the table-name
                // kinds from lookups, goes on to the include checks.
                if (lKind != CustomFieldDefinitionPacketKind.Unknown)
                {
                    // Checked separately from the preset filters below, so the definition can be
                    // left out while its presets are still yielded, and the reverse.
                    if
                    (
                        this.Include_ContactCustomFieldDefinition.Includes_Parent
                            (lParentType)
                        ||
                        this.Include_MatterCustomFieldDefinition.Includes_Parent
                            (lParentType)
                    )
                    {
                        // Original carries the mapped fields, with Required copied straight from
                        // IsRequired, while Source.Content keeps the whole input serialized by the
                        // base Agent.
                        Frame<CustomFieldDefinitionPacket>
                            lFieldDefinition =
                                new Frame<CustomFieldDefinitionPacket>()
                                {
                                    Original =
                                        {
                                            Id = lFrameId,

                                            Kind = lKind,

                                            ReferenceCode =
                                                Input.Id.Coalesce(),

                                            Subject =
                                                Input.Label.Coalesce(),

                                            Description =
                                                Input.Description.Coalesce(),

                                            Required =
                                                Input.IsRequired,

                                            Parent =
                                                {
                                                    Type =
                                                        lParentType
                                                }
                                        },

                                    Source =
                                        {
                                            Content =
                                                Agent<FieldDefinitionJson, TOptions>.Serialize(Input)
                                        }
                                };

                        // Yielded before any preset, so a consumer of this stream meets the
                        // definition before the presets that refer to it.
                        yield return
                            lFieldDefinition.Create();
                    }

                    if
                    (
                        this.Include_ContactCustomFieldPreset.Includes_Parent
                            (lParentType)
                        ||
                        this.Include_MatterCustomFieldPreset.Includes_Parent
                            (lParentType)
                    )
                    {
                        // Each drop-down entry becomes one preset whose Id is built by
                        // Frame.AggregateId from the definition frame id and the entry key;
                        // ReferenceCode and Subject come from the key and the value through
                        // Coalesce.
                        foreach (KeyValueJson lDropDown in Input.DropDownValues.EmptyIfNull())
                        {
                            Frame<CustomFieldPresetPacket>
                                lPreset =
                                    new Frame<CustomFieldPresetPacket>()
                                    {
                                        Original =
                                            {
                                                Id =
                                                    Frame.AggregateId
                                                        (lFrameId, lDropDown.Key),

                                                ReferenceCode =
                                                        lDropDown.Key.Coalesce(),

                                                Subject =
                                                    lDropDown.Value.Coalesce(),

                                                CustomFieldDefinition =
                                                    {
                                                        Id =
                                                            lFrameId
                                                    }
                                            }
                                    };

                            // Each preset is yielded as soon as it is built, in the order the
                            // drop-down entries are enumerated.
                            yield return
                                lPreset.Create();
                        }
                    }
                }
            }
        }
    }
}
