/*
 * Streams every definition held in the contact custom field definition cache and converts each one
 * into output objects through the shared custom field helper, tagged with the contact packet
 * table. The helper also receives the custom field type cache and the enabled state of the
 * definition and preset includes, so what is emitted for a definition depends on those two
 * switches.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Alvonix.Agents;


internal class ContactCustomFieldDefinitionAgent : Agent<Legacy.CustomFieldDefinition, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required Legacy.CustomFieldTypeCache CustomFieldTypes { protected get; init; }
    public required Legacy.ContactCustomFieldDefinitionCache Cache { protected get; init; }

    protected override IAsyncEnumerable<object> ConvertItemAsync(
        Legacy.CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
    {
        // Both include flags are read for each item converted, and the helper's plain sequence is
        // wrapped so it can be returned as an async stream.
        return CustomFieldHelpers.CreateFrame(Input, MigrationDbContextTables.ContactPacket, CustomFieldTypes,
            Include_ContactCustomFieldDefinition.IsEnabled(false), Include_ContactCustomFieldPreset.IsEnabled(false))
            .ToAsyncEnumerable();
    }

    protected override IAsyncEnumerable<Legacy.CustomFieldDefinition> GetItemsAsync(CancellationToken Token)
    {
        // The cache is itself the async item source.
        return Cache;
    }
}
