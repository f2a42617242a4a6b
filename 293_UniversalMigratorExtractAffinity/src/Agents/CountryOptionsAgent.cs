/*
 * Turns a country options record into a custom field preset when the preset switch is enabled, and
 * ties that preset to the country field definition on matters.
 */
namespace UniversalMigrator.Extract.Affinity.Agents;

using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Affinity.Legacy;
using UniversalMigrator.Storage;

internal class CountryOptionsAgent : Agent<CountryOptions, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CountryOptions Input,
        QueryExtractorInputContext InputContext)
    {
        string inputId = $"{Input.Id}";

        if (this.Include_ContactCustomFieldPreset.IsEnabled())
        {
            // The preset id pairs Custom_Matter_Country with the input id, while the definition id
            // pairs the matter table with that same key, so every country preset points at one
            // shared definition.
            var frame = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Custom_Matter_Country, inputId),
                    Subject = Input.Subject,
                    CustomFieldDefinition =
                    {
                        Id = Frame.AggregateId(MigrationDbContextTables.MatterPacket, Custom_Matter_Country),
                    }
                },
            }.CreateIfValid();

            yield return frame;
        }
    }
}
