/*
 * Builds preset frames for four built-in contact fields (ethnicity, gender, eye color and hair
 * color) from their legacy lookup caches, then hands each frame on unchanged. Nothing is produced
 * unless the contact preset include is enabled. Each preset is linked to its parent definition
 * through an id aggregated from the contact packet table and that field's packet name.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Alvonix.Agents;

internal class ContactCustomFieldDefinition_ExtraFields_Agent : Agent<Frame, Include_Any>
{
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
        /// <summary>
        /// These caches' Values supply the option rows, and each option contributes its Id, Code
        /// and Subject to a preset.
        /// </summary>
        public required Legacy.ContactEthnicityCache Ethnicities { protected get; init; }
        public required Legacy.ContactGenderCache Genders { protected get; init; }
        public required Legacy.ContactEyeColorCache EyeColors { protected get; init; }
        public required Legacy.ContactHairColorCache HairColors { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input,
            QueryExtractorInputContext InputContext)
        {
            // Frames are already fully built in GetItemsAsync, so conversion yields each input
            // exactly once, as is.
            yield return Input;
        }

        protected override async IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
        {
            // With the include off, the enumeration ends without yielding anything.
            if (Include_ContactCustomFieldPreset.IsEnabled(false))
            {
                // Each entry holds the definition table, the definition packet name, a function
                // turning a legacy option id into that field's preset id, and the options to emit.
                foreach (var Entry in new (string, string, Func<long?, string?>, IEnumerable<Legacy.ColumnPicklistOption>)[]
                         {
                             (MigrationDbContextTables.ContactPacket,
                                 CustomFieldDefinitionPacketNames.Ethnicity,
                                 (Func<long?, string?>)CustomFieldHelpers.GetEthnicityId,
                                 Ethnicities.Values),
                             (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender,
                                 CustomFieldHelpers.GetGenderId, Genders.Values),
                             (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.EyeColor,
                                 CustomFieldHelpers.GetEyeColorId, EyeColors.Values),
                             (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.HairColor,
                                 CustomFieldHelpers.GetHairColorId, HairColors.Values)
                         })
                {
                    var (CustomFieldDefinitionTable, CustomFieldDefinitionPacket, Pick, Options) = Entry;
                    foreach (var Option in Options)
                    {
                        // One frame is created per option; for example, three genders give three
                        // frames that all share the gender definition's aggregated id but carry
                        // their own picked ids.
                        yield return new Frame<CustomFieldPresetPacket>
                        {
                            Original =
                            {
                                Id = Pick(Option.Id),
                                ReferenceCode = Option.Code,
                                Subject = Option.Subject,
                                CustomFieldDefinition =
                                {
                                    Id = Frame.AggregateId(CustomFieldDefinitionTable,
                                        CustomFieldDefinitionPacket)
                                }
                            }
                        }.Create();
                    }
                }
            }
        }
    }
