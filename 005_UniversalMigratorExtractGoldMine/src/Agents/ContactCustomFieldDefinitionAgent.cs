/*
 * Turns each contact custom field definition into migration packets. GetItemsAsync lists the
 * definitions for the Contact parent type, using the configured definition names and the view and
 * definition caches, and ConvertItemAsync maps one definition to its packets. A field counts as a
 * picklist when the picklist cache holds any option for its column. A picklist field yields one
 * preset packet per option and then its definition packet. Presets and definitions are gated by
 * separate include switches, so either can be emitted without the other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Extensions;
using LegacyCustomFieldView = UniversalMigrator.Extract.GoldMine.Legacy.CustomFieldView;

namespace UniversalMigrator.Extract.GoldMine.Agents
{
    class ContactCustomFieldDefinitionAgent : Agent<GetCustomFieldDefinitionResult, Include_Any>
    {
        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
        public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
        public required Include_ContactCustomFieldDefinitionNames Include_ContactCustomFieldDefinitionNames { protected get; init; }
        public required ContactCustomFieldDefinitionCache Cache { protected get; init; }
        /// <summary>
        /// Picklist options are keyed by the definition's column, and the picklist test and the
        /// preset loop both read the same entry.
        /// </summary>
        public required PicklistOptionValueCache PicklistValues { protected get; init; }
        public required CustomFieldViewCache ViewCache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(GetCustomFieldDefinitionResult Values, QueryExtractorInputContext InputContext)
        {
            var Name = Values.Name;
            var Definition = Values.Definition;
            bool IsPicklistField = false;

            // Any option for the column marks the field as a picklist, and this flag later
            // overrides the kind chosen from the legacy type.
            if (PicklistValues.ByIds[Definition.Column].Any())
            {
                IsPicklistField = true;
            }

            if (Include_ContactCustomFieldPreset.IsEnabled(false))
            {
                foreach (PicklistOption PicklistOption in PicklistValues.ByIds[Definition.Column])
                {
                    Frame<CustomFieldPresetPacket> CustomFieldValueFrame;
                    // Each preset's Id is AggregateId of the definition Id and the option value.
                    // ContactCustomFieldValueAgent computes the same pair for stored picklist
                    // values, so a stored value equal to an option value yields this preset's Id.
                    CustomFieldValueFrame = new Frame<CustomFieldPresetPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Definition.Id, PicklistOption.Value),
                            Subject = PicklistOption.Value,
                            CustomFieldDefinition =
                            {
                                Id = Definition.Id
                            }
                        }
                    };
                        
                    // Presets of a field are yielded before that field's definition packet.
                    yield return CustomFieldValueFrame.Create(); 
                }
            }

            if (Include_ContactCustomFieldDefinition.IsEnabled(false))
            {
                string CustomFieldDefinitionKind;
                // Maps the legacy field type to a packet kind, and any type other than these four
                // becomes Unknown instead of throwing.
                switch (Definition.Type)
                {
                    case CustomFieldDefinitionType.TextLine:
                        CustomFieldDefinitionKind = CustomFieldDefinitionPacketKind.TextLine;
                        break;
                    case CustomFieldDefinitionType.TextArea:
                        CustomFieldDefinitionKind = CustomFieldDefinitionPacketKind.TextArea;
                        break;
                    case CustomFieldDefinitionType.Date:
                        CustomFieldDefinitionKind = CustomFieldDefinitionPacketKind.Date;
                        break;
                    case CustomFieldDefinitionType.Number:
                        CustomFieldDefinitionKind = CustomFieldDefinitionPacketKind.Number;
                        break;
                    default:
                        CustomFieldDefinitionKind = CustomFieldDefinitionPacketKind.Unknown;
                        break;
                }

                // Picklists
                if (IsPicklistField == true)
                {
                    // For a picklist the kind is replaced whatever the legacy type was, so a
                    // picklist stored in a TextLine column does not end up with the TextLine kind.
                    CustomFieldDefinitionKind = MigrationDbContextTables.CustomFieldPresetPacket;
                }

                // Only the parent's Type is set, not an Id, whereas ContactCustomFieldValueAgent
                // attaches each value to a specific contact.
                string Parent = MigrationDbContextTables.ContactPacket;
                // Subject takes the result's Name, which is kept apart from Definition.DefaultName
                // in Description, and ReferenceCode keeps the legacy column.
                Frame<CustomFieldDefinitionPacket> CustomFieldDefinitionFrame = new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = Definition.Id,
                        Kind = CustomFieldDefinitionKind,
                        ReferenceCode = Definition.Column,
                        Subject = Name,
                        Description = Definition.DefaultName,
                        Parent =
                        {
                            Type = Parent
                        }
                    }
                    
                };

                yield return CustomFieldDefinitionFrame.Create();
            }
        }
        protected override IAsyncEnumerable<GetCustomFieldDefinitionResult> GetItemsAsync(CancellationToken Token)
        {
            // This is the same query ContactCustomFieldValueAgent uses, so both agents walk the
            // same definitions, and the result is wrapped with ToAsyncEnumerable to fit the
            // agent's async signature.
            return AgentHelpers.GetCustomFieldDefinitions(
                Include_ContactCustomFieldDefinitionNames.Value, 
                CustomFieldParentType.Contact, 
                ViewCache.SafeValues,
                Cache.SafeValues)
                .ToAsyncEnumerable();
        }

    }
}
