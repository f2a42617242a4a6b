/*
 * Passes cached person custom field definitions to AgentHelpers.ConvertItemsAsync, whose two flags
 * choose whether definitions, presets, both or neither are produced.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

internal class PersonCustomFieldDefinitionAgent
    : Agent<CustomFieldDefinitionListJson, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    public required Common.PracticePanther.Unofficial.Agents.PersonCustomFieldDefinitionListApiCache Cache { protected get; init; }

    /// <summary>
    /// The flags are read once per item, so the shared helper stays independent of the Include
    /// types.
    /// </summary>
    protected override IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionListJson Input, QueryExtractorInputContext InputContext)
        => AgentHelpers.ConvertItemsAsync(Input, InputContext, Include_ContactCustomFieldDefinition.IsEnabled(), Include_ContactCustomFieldPreset.IsEnabled());

    protected override IAsyncEnumerable<CustomFieldDefinitionListJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}
