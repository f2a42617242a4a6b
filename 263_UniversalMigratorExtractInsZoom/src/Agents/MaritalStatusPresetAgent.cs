/*
 * Converts each legacy marital status preset into a contact custom field preset linked to the
 * marriage status field definition, and yields it only when the preset include is enabled, a
 * migrated id exists and the frame validates.
 */
using System.Collections.Generic;

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

using INPUT = UniversalMigrator.Extract.InsZoom.Legacy.MaritalStatusPreset;

internal class MaritalStatusPresetAgent : Agent<INPUT, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
    {
        protected get; init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(INPUT Input, QueryExtractorInputContext InputContext)
    {
        string migratedId = GetMaritalStatusId(Input.Id);

        // Nothing is yielded when the include is disabled or the legacy id maps to a null or empty
        // migrated id.
        if (Include_ContactCustomFieldPreset.IsEnabled() && migratedId.IsNotNullOrEmpty())
        {
            string customFieldDefinitionId = GetCustomFieldDefinitionId(MigrationDbContextTables.ContactPacket,
                CustomFieldDefinitionPacketNames.Marriage_Status);

            // A null legacy preset text becomes an empty Subject.
            Frame<CustomFieldPresetPacket> outputFrame = new()
            {
                Original =
                {
                    Id = migratedId, ReferenceCode = Input.ReferenceCode, Subject = Input.Custom_MaritalStatusPreset ?? "",
                    CustomFieldDefinition = { Id = customFieldDefinitionId }
                }
            };

            // When CreateIfValid returns null, the item is dropped and the sequence ends empty.
            if (outputFrame.CreateIfValid() is { } output)
            {
                yield return output;
            }
        }
    }
}
