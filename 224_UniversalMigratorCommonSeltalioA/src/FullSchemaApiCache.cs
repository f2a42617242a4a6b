/*
 * Builds a cache of schemas by walking every table in the table cache and asking the default API
 * client for each table's schema by name. Tables whose lookup returns null are skipped, and
 * nothing is yielded when there is no default client.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UniversalMigrator.Common.SalesForceBase.Caching;
using UniversalMigrator.Connectivity.Seltalio;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Seltalio.Agents;

public class FullSchemaApiCache
    : ApiCache<SchemaJson>
{
    public required TableApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<SchemaJson> GetValuesAsync()
    {
        if (ApiClients.DefaultClient is ApiClient Client)
        {
            foreach (TableJson Table in Cache.Values.AsEnumerable())
            {
                if (await Client.Schemas.GetAsync(Table.Name).DefaultAwait() is { } Schema)
                {
                    yield return Schema;
                }
            }
        }
    }
}
