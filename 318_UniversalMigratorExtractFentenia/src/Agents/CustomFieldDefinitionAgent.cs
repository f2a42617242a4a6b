/*
 * Turns each legacy custom field definition, paired with the table it sits on, into migration
 * packets: one definition packet and one preset packet per pick item, for each custom-table entry
 * whose table id matches. Items come straight from the definition cache, while the lexicon and
 * pick item caches supply the subject, description and item text, keyed by definition id or pick
 * item id. For each parent type, the include options decide whether definitions, presets, both or
 * neither are emitted. Definitions flagged as labels produce nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents
{
    /// <summary>
    /// Consumes (table, definition) pairs and yields untyped packet objects, so a single input can
    /// produce any number of outputs, including none.
    /// </summary>
    class CustomFieldDefinitionAgent : Agent<(Legacy.Table Table, Legacy.CustomFieldDefinition CustomFieldDefinition), Include_Any>
    {
        // As descriptives
        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
        public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }

        // As dropdown items
        public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
        public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
        public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }

        /// <summary>
        /// The item source; GetItemsAsync hands it back unchanged as the input sequence.
        /// </summary>
        public required CustomFieldDefinitionTableCache Cache { protected get; init; }
        /// <summary>
        /// Indexed by custom field definition id; each id maps to a sequence of lexicon entries
        /// that are merged into a single subject and description.
        /// </summary>
        public required CustomFieldDefinitionLexiconCache Lexicons { protected get; init; }
        /// <summary>
        /// Indexed by custom field definition id, giving that definition's pick items.
        /// </summary>
        public required CustomFieldPickItemCache_ByCustomFieldId PickItems { protected get; init; }
        /// <summary>
        /// Indexed by pick item id, giving the lexicon entries that hold each item's text.
        /// </summary>
        public required CustomFieldPickItemLexiconCache PickItemLexicons { protected get; init; }

        /// <summary>
        /// Runs the loop body once for each GetCustomTables entry whose table id equals the input
        /// table's id, so the same definition can be emitted under several parent types.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync((Legacy.Table Table, Legacy.CustomFieldDefinition CustomFieldDefinition) Input, QueryExtractorInputContext InputContext)
        {
            // Data
            Table Parent = Input.Table;
            CustomFieldDefinition CustomFieldDefinition = Input.CustomFieldDefinition;

            // Skip?
            if (CustomFieldDefinition.IsLabel)
            { yield break; }

            // Constants

            IEnumerable<CustomFieldDefinitionLexicon> Lexicon = Lexicons.ByIds[CustomFieldDefinition.Id];

            // Blank subjects are dropped before Coalesce reduces the rest to one string; the
            // description on the next line is handled the same way.
            string LexiconSubject = Lexicon.Select(x => x.Subject).WhereIsNotBlank().Coalesce();
            string LexiconDescription = Lexicon.Select(x => x.Description).WhereIsNotBlank().Coalesce();

            // Loop

            foreach ((long DefinedOnTableId, string ParentType) in GetCustomTables())
            {
                // Only definitions of custom fields for the objects we migrating.
                if (DefinedOnTableId != Parent.Id)
                { continue; }

                // Identify.
                string Id = GetCustomFieldDefinitionId(CustomFieldDefinition.Id, ParentType);

                // Type mapping.
                string Kind = CustomFieldDefinition.Type switch
                {
                    CustomFieldType.Text => CustomFieldDefinitionPacketKind.TextLine,
                    CustomFieldType.Memo => CustomFieldDefinitionPacketKind.TextArea,
                    CustomFieldType.Picklist => MigrationDbContextTables.CustomFieldPresetPacket,
                    CustomFieldType.Checkbox => CustomFieldDefinitionPacketKind.CheckBox,
                    CustomFieldType.Numeric => CustomFieldDefinitionPacketKind.Number,
                    CustomFieldType.Currency => CustomFieldDefinitionPacketKind.Money,
                    CustomFieldType.Percent => CustomFieldDefinitionPacketKind.Number,
                    CustomFieldType.Date => CustomFieldDefinitionPacketKind.Date,
                    CustomFieldType.Time => CustomFieldDefinitionPacketKind.Time,
                    CustomFieldType.Lookup => MigrationDbContextTables.CustomFieldPresetPacket,
                    CustomFieldType.PathOrUrl => CustomFieldDefinitionPacketKind.WebAddress,
                    CustomFieldType.Email => CustomFieldDefinitionPacketKind.EmailAddress,
                    CustomFieldType.SocialSecurityNumber => CustomFieldDefinitionPacketKind.TextLine,
                    CustomFieldType.SocialInsuranceNumber => CustomFieldDefinitionPacketKind.TextLine,
                    CustomFieldType.Graphic => CustomFieldDefinitionPacketKind.Base64Blob,
                    CustomFieldType.File => MigrationDbContextTables.MatterPacket,
                    CustomFieldType.People => MigrationDbContextTables.ContactPacket,
                    CustomFieldType.Staff => MigrationDbContextTables.UserPacket,
                    _ => CustomFieldDefinitionPacketKind.Unknown,
                };

                // Definitions.
                if
                (
                    ((PacketEngineOption)Include_ContactCustomFieldDefinition).Includes_Parent(ParentType) ||
                    ((PacketEngineOption)Include_MatterCustomFieldDefinition).Includes_Parent(ParentType) ||
                    ((PacketEngineOption)Include_DocumentFileCustomFieldDefinition).Includes_Parent(ParentType)
                )
                {
                    // Create.
                    Frame<CustomFieldDefinitionPacket> CustomFieldDefinitionFrame = new();
                    // The id mixes the legacy definition id with the parent type, so one
                    // definition attached to different parent types gets distinct ids; preset
                    // packets reuse this value as their link.
                    CustomFieldDefinitionFrame.Original.Id = Id;
                    // Kind comes from the type switch: picklist and lookup map to the preset
                    // packet table, file, people and staff map to the matter, contact and user
                    // packet tables, percent reuses Number, both national-number types become
                    // TextLine, and any unmatched type becomes Unknown.
                    CustomFieldDefinitionFrame.Original.Kind = Kind;
                    CustomFieldDefinitionFrame.Original.DisplayOrder = CustomFieldDefinition.DisplayOrder;
                    // The legacy internal name becomes the reference code, while the display
                    // subject comes from the lexicon.
                    CustomFieldDefinitionFrame.Original.ReferenceCode = CustomFieldDefinition.Name;
                    CustomFieldDefinitionFrame.Original.Subject = LexiconSubject;
                    CustomFieldDefinitionFrame.Original.Description = LexiconDescription;
                    // Taken from the matching GetCustomTables entry, not from the legacy
                    // definition.
                    CustomFieldDefinitionFrame.Original.Parent.Type = ParentType;


                    // Both timestamps are copied from the legacy UTC fields without conversion.
                    CustomFieldDefinitionFrame.Original.Created.At = CustomFieldDefinition.Created_At_Utc;
                    CustomFieldDefinitionFrame.Original.Updated.At = CustomFieldDefinition.Updated_At_Utc;

                    // Return.
                    yield return CustomFieldDefinitionFrame.Create();
                }


                // Dropdown items.
                if
                (
                    ((PacketEngineOption)Include_ContactCustomFieldPreset).Includes_Parent(ParentType) ||
                    ((PacketEngineOption)Include_MatterCustomFieldPreset).Includes_Parent(ParentType) ||
                    ((PacketEngineOption)Include_DocumentFileCustomFieldPreset).Includes_Parent(ParentType)
                )
                {
                    // Pick items are read for any definition type; Kind is not checked here.
                    foreach (CustomFieldPickItem PickItem in PickItems.ByIds[CustomFieldDefinition.Id])
                    {
                        // Unlike the definition's subject, blank item subjects are not filtered
                        // out before Coalesce.
                        string ReferenceCode = PickItemLexicons.ByIds[PickItem.Id].Select(x => x.Subject).Coalesce();

                        // Create.
                        Frame<CustomFieldPresetPacket> CustomFieldPresetFrame = new();
                        // Identify this record in the source system.
                        CustomFieldPresetFrame.Original.Id = GetCustomFieldPickItemId(CustomFieldDefinition.Id, ParentType, PickItem.Id);
                        // Any human-readable identifier, which does not need to be unique.
                        CustomFieldPresetFrame.Original.Subject = ReferenceCode;
                        // Points at the same id the definition packet uses, even when that packet
                        // is not emitted for this parent type.
                        CustomFieldPresetFrame.Original.CustomFieldDefinition.Id = Id;

                        // Return.
                        yield return CustomFieldPresetFrame.Create();
                    }
                }
            }
        }

        /// <summary>
        /// The cache is returned directly as the item sequence; the token is not passed on.
        /// </summary>
        protected override IAsyncEnumerable<(Legacy.Table Table, Legacy.CustomFieldDefinition CustomFieldDefinition)> GetItemsAsync(System.Threading.CancellationToken Token) => Cache;
    }
}
