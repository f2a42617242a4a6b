/*
 * Extracts matter custom field definitions from a cache and turns each into output records:
 * definitions tied to the matter packet table, and their picklist items as presets. GetItemsAsync
 * hands back the cache as the item stream. ConvertItemAsync takes one definition at a time and
 * streams out whatever each enabled include switch produces.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Calculators;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Storage;
using StorageConstants = UniversalMigrator.Storage.Constants;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class MatterCustomFieldDefinitionAgent : Agent<CustomFieldDefinitionJson,
    Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
    /// <summary>
    /// This cache is also the item source, returned as is by GetItemsAsync.
    /// </summary>
    public required MatterCustomFieldDefinitionJsonCache Cache { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionJson Input,
        QueryExtractorInputContext InputContext)
    {
        // Definition outputs always come before picklist outputs; with both switches off, an item
        // yields nothing.
        if (Include_MatterCustomFieldDefinition.IsEnabled())
        {
            await foreach (var Output in ConvertCustomFieldDefinition(Input, MigrationDbContextTables.MatterPacket))
            {
                yield return Output;
            }
        }
        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            await foreach (var Output in ConvertCustomFieldDefinitionPicklistItems(Input))
            {
                yield return Output;
            }
        }
    }

    /// <summary>
    /// The token is not applied here, so any cancellation is left to the caller.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token) => Cache;
}
