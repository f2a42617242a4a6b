/*
 * Streams matter custom field definitions as ready-made items. GetItemsAsync hands the cached
 * definitions, the shared option set cache, the matter packet table and two include flags to the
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

internal class MatterCustomFieldDefinitionAgent : Agent<object, Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
    {
        protected get;
        init;
    }
    
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
    {
        protected get;
        init;
    }

    public required MatterCustomFieldDefinitionCache Cache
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
        // matter packet table, so the definitions are tied to matter packets.
        return CreateCustomFieldDefinitionsAsync(Cache.Values, OptionSets, MigrationDbContextTables.MatterPacket, Include_MatterCustomFieldDefinition.IsEnabled(), Include_MatterCustomFieldPreset.IsEnabled());
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // Items arrive complete from GetItemsAsync, so no API call is made here and the ApiClient
        // goes unused.
        yield return Input;
    }
}
