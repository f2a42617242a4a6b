/*
 * Converts each preferred delivery method row into a contact custom field preset, handing the
 * mapping to the base class ConvertItem instead of filling in the record here.
 */
using UniversalMigrator.Extract.QuickbooksDb.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.QuickbooksDb.Agents;

internal class Preset_PreferredDeliveryMethodAgent : PresetOption_Base<Preset_PreferredDeliveryMethod, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Preset_PreferredDeliveryMethod Input, QueryExtractorInputContext InputContext)
    {
        // We don't need the ContactId given how this is mapped
        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            // The contact table and the delivery method field constant are passed to the base
            // conversion, and no record is yielded when the option is disabled.
            Frame<CustomFieldPresetPacket> Action = ConvertItem(Input, MigrationDbContextTables.ContactPacket, Custom_Contact_PreferredDeliveryMethod, InputContext);

            yield return Action!;
        }
    }
}
