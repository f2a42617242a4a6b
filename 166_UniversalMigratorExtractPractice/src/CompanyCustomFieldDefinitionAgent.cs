/*
 * Streams output frames for each custom field definition read from the injected cache. Each
 * definition first yields its definition frames if the contact definition include is enabled, then
 * its picklist item frames if the preset include is enabled. The two includes are checked
 * independently, so a definition can yield both sets, either one, or nothing.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Common.PracticePanther.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Json;
using UniversalMigrator.Storage.Json.Extensions;
using System.Threading;

namespace UniversalMigrator.Extract.PracticePanther.Agents;

internal class CompanyCustomFieldDefinitionAgent : Agent<CustomFieldDefinitionJson, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

    public required AccountCustomFieldDefinitionJsonCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        CustomFieldDefinitionJson Input,
        QueryExtractorInputContext InputContext)
    {
        if (this.Include_ContactCustomFieldDefinition.IsEnabled())
        {
            // Definitions are converted against the contact packet table, and each frame is passed
            // through as is.
            await foreach (var frame in ConvertCustomFieldDefinition(Input, MigrationDbContextTables.ContactPacket).DefaultAwait())
            {
                yield return frame;
            }
        }
        if (this.Include_ContactCustomFieldPreset.IsEnabled())
        {
            await foreach (var frame in ConvertCustomFieldDefinitionPicklistItems(Input).DefaultAwait())
            {
                yield return frame;
            }
        }
    }

    /// <summary>
    /// The cache itself serves as the async item sequence.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token) => this.Cache;
}
