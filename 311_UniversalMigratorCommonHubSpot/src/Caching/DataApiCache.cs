/*
 * Caches HubSpot data records of one JSON type, asking the API only for the properties whose names
 * are held in a separate property cache.
 */
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Common.HubSpot.Caching;

public abstract class DataApiCache<TJson, TPropertyCache> : DictionaryApiCache<TJson> where TPropertyCache : DictionaryApiCache<CustomPropertyJson>
{
    public required TPropertyCache Properties { protected get; init; }

    protected override Endpoint<TJson> GetEndpoint(ApiClient ApiClient) => ApiClient.GetDataEndpoint<TJson>();

    protected override FilterRequestJson GetFilter()
    {
        // The names in the property cache decide which fields each record returns, and the
        // with-copy keeps the base filter's Limit.
        var Names = Properties.Values.Select(x => x.Name).ToImmutableArray();

        return base.GetFilter() with
        {
            Properties = Names
        };
    }
}
