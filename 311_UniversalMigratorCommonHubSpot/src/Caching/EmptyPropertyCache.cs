/*
 * A property cache that holds no values: its value enumeration yields nothing and it supplies a
 * null endpoint.
 */
using System.Collections.Generic;
using System.Net.Http;
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Common.HubSpot.Caching;

public class EmptyPropertyCache : DictionaryApiCache<CustomPropertyJson>
{
    protected override async IAsyncEnumerable<CustomPropertyJson> GetValuesAsync()
    {
        yield break;
    }

    protected override Endpoint<CustomPropertyJson> GetEndpoint(ApiClient ApiClient) => null;
}
