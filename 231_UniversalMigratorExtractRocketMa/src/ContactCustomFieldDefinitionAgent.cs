/*
 * Supplies contact custom field definitions from the definition API cache and hands each one to
 * the shared ConvertItemsAsync helper. It passes the contact packet table plus the definition and
 * preset include switches, which are read again for every item.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.RocketMatter;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.RocketMatter.Agents;

namespace UniversalMigrator.Extract.RocketMatter.Agents;

internal class ContactCustomFieldDefinitionAgent : Agent<CustomFieldDefinitionJson, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required ContactCustomFieldDefinitionApiCache Cache { protected get; init; }

    protected override IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionJson Input, AgentContext InputContext)
    {
        return ConvertItemsAsync(Input, InputContext,
            MigrationDbContextTables.ContactPacket,
            Include_ContactCustomFieldDefinition.IsEnabled(),
            Include_ContactCustomFieldPreset.IsEnabled());
    }

    /// <summary>
    /// Items come straight from the definition cache, the same cache type the value agent uses for
    /// its type lookups.
    /// </summary>
    protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}
