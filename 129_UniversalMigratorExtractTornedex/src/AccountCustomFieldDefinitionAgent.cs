/*
 * Streams account custom field definitions as ready-made items. GetItemsAsync hands the cached
 * definitions, the shared option set cache, the contact packet table and two include flags to the
 * inherited CreateCustomFieldDefinitionsAsync. ConvertItemAsync then passes each item through
 * untouched.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Tornedex.Caching;
using UniversalMigrator.Connectivity.Tornedex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tornedex.Agents;

internal class AccountCustomFieldDefinitionAgent : Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
    {
        protected get;
        init;
    }
    
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
    {
        protected get;
        init;
    }

    public required AccountCustomFieldDefinitionCache Cache
    {
        protected get;
        init;
    }

    public required OptionSetDefinitionCache OptionSets
    {
        protected get;
        init;
    }

    protected override IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Both include flags are read once, when the sequence is created. This call receives the
        // contact packet table and the contact definition and preset flags.
        return CreateCustomFieldDefinitionsAsync(Cache.Values, OptionSets, MigrationDbContextTables.ContactPacket, Include_ContactCustomFieldDefinition.IsEnabled(), Include_ContactCustomFieldPreset.IsEnabled());
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Items arrive complete from GetItemsAsync, so no API call is made here and the ApiClient
        // goes unused.
        yield return Input;
    }
}
