/*
 * Caches clients keyed by long id, loaded through InitializeAsync from the API client's Client
 * source.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.RocketMatter;

namespace UniversalMigrator.Common.RocketMatter.Agents;

public class ClientApiCache : DictionaryApiCache<long, ClientJson>
{
    protected override IAsyncEnumerable<ClientJson> GetValuesAsync()
    {
        return InitializeAsync(x => x.Client);
    }
}
