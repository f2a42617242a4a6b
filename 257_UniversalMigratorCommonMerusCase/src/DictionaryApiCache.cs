/*
 * Feeds an async dictionary with input records read from the default API client's list endpoint
 * for the input type. With no default client nothing is produced, and a type without a list
 * endpoint throws. The two-parameter form uses the JSON type as its own input.
 */
using System.Collections.Generic;

using UniversalMigrator.Common.MerusCase.Agents;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Common.MerusCase.Caching;

public abstract class DictionaryApiCache<TKey, TJson> : DictionaryApiCache<TKey, TJson, TJson>
    where TJson : class
{
}

public abstract class DictionaryApiCache<TKey, TJson, TInput> : AsyncDictionary<TKey, TJson, TInput>
    where TInput: class
{
    public required ApiClientInfoResults ApiClients { protected get; init; }

    protected override async IAsyncEnumerable<TInput> GetValuesAsync()
    {
        ApiClient? ApiClient = ApiClients.DefaultClient; 
        if (ApiClient != null)
            await foreach (TInput Input in GetValuesAsync(ApiClient).DefaultAwait())
                yield return Input;
    }

    protected virtual IAsyncEnumerable<TInput> GetValuesAsync(ApiClient ApiClient)
    {
        // Unlike the query form, this listing starts without a cancellation token.
        if (ApiClient.GetList<TInput>() is ListEndpoint<TInput> JsonFetchData)
            return JsonFetchData.SafeListAysnc();

        throw new OperationNotImplementedForTypeException<TInput>();
    }
}
