/*
 * Loads items from a HubSpot API endpoint into an async dictionary. Enumeration takes the default
 * API client, asks the subclass for its endpoint, and streams ListValues, which by default sends a
 * filter with a limit of 100. The single-parameter form keys items by string.
 */
using System.Collections.Generic;
using UniversalMigrator.Common.HubSpot.Agents;
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Common.HubSpot.Caching;

public abstract class DictionaryApiCache<TJson> : DictionaryApiCache<TJson, string>;

public abstract class DictionaryApiCache<TJson, TKey> : AsyncDictionary<TKey, TJson>
{
    protected abstract Endpoint<TJson> GetEndpoint(ApiClient ApiClient);

    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync()
    {
        // With no default client the sequence is empty and no error is raised.
        if (ApiClients.DefaultClient is { } ApiClient)
        {
            await foreach (var Item in GetValuesAsync(ApiClient))
            {
                yield return Item;
            }
        }
    }

    protected virtual IAsyncEnumerable<TJson> ListValues(ApiClient ApiClient, Endpoint<TJson> Endpoint) => Endpoint.ListAsync(GetFilter());

    protected virtual FilterRequestJson GetFilter()
    {
        return new FilterRequestJson
        {
            Limit = GetFilterLimit()
        };
    }

    protected virtual long GetFilterLimit() => 100;

    protected virtual async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
    {
        if (GetEndpoint(ApiClient) is { } Endpoint)
        {
            await foreach (var Item in ListValues(ApiClient, Endpoint))
            {
                yield return Item;
            }
        }
        else
        {
            // Because this method is an async iterator, the exception surfaces when enumeration
            // starts, not when the method is called.
            throw new OperationNotImplementedForTypeException<TJson>();
        }
    }
}
