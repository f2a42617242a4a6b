/*
 * Reads contact custom field definitions from the cache and streams up to two groups of items for
 * each one. Converted definitions come first, when definitions are included. Converted picklist
 * items follow, when presets are included. With both switches off, a definition yields nothing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.DbTableSegments;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

class PersonCustomFieldDefinitionAgent : Agent<CustomFieldDefinitionJson, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required ContactCustomFieldDefinitionJsonCache Cache { protected get; init; } 

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext)
    {
        if (Include_ContactCustomFieldDefinition.IsEnabled())
        {
            // ContactPacket is passed as the table for the conversion, and each resulting item is
            // passed straight through.
            await foreach (var Item in ConvertCustomFieldDefinition(Input, MigrationDbContextTables.ContactPacket).DefaultAwait())
            {
                yield return Item;
            }
        }

        // This is checked separately from the definition switch, so presets can be emitted without
        // their definitions.
        if (Include_ContactCustomFieldPreset.IsEnabled())
        {
            await foreach (var Item in ConvertCustomFieldDefinitionPicklistItems(Input).DefaultAwait())
            {
                yield return Item;
            }
        }
    }

    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
    {
        // The cache is returned directly as the sequence of definitions to convert.
        return Cache;
    }
}
