/*
 * Typed table endpoint layer that fixes the row type to TJson. Its public list, cursor, get and
 * insert methods forward to the generic base methods with TJson. Which field list is used depends
 * on whether the requested type is TJson or some other projection type.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public abstract class TableEndpointBase<TJson> : TableEndpointBase
{
    protected TableEndpointBase
    (
        string TableName
    )
        : base(TableName)
    {
    }

    protected async override Task<ImmutableArray<string>> GetFieldsAsync<T>()
    {
        ImmutableArray<string> value;
        // Asking for TJson itself gives the empty list from GetAllFieldsAsync, while any other
        // type gets its lower-case field names from FieldExtractor.
        if (typeof(TJson) == typeof(T))
        {
            value = await GetAllFieldsAsync();
        }
        else
        {
            value = await GetFieldsFromJsonAsync<T>();
        }

        return value;
    }

    protected async Task<ImmutableArray<string>> GetAllFieldsAsync()
    {
        return ImmutableArray<string>.Empty;
    }

    protected virtual async Task<ImmutableArray<string>> GetFieldsFromJsonAsync<T>()
    {
        return FieldExtractor<T>.LowerCase.AsList;
    }

    /// <summary>
    /// The ApiClient subclass answers this from entity and attribute metadata.
    /// </summary>
    protected abstract Task<ImmutableArray<string>> GetFieldsFromApiAsync();

    /// <summary>
    /// Overloads without arguments pass null ListArgs to the generic method.
    /// </summary>
    public IAsyncEnumerable<TJson> ListAsync(CancellationToken Token = default(CancellationToken))
    {
        return ListAsync<TJson>(null, Token);
    }

    public IAsyncEnumerable<TJson> ListAsync(ListArgs? Args, CancellationToken Token = default(CancellationToken))
    {
        return ListAsync<TJson>(Args, Token);
    }

    public Task<LinearCursorWalker<TJson>> GetCursorWalkerAsync(CancellationToken Token)
    {
        return GetCursorWalkerAsync<TJson>(null, Token);
    }

    public Task<LinearCursorWalker<TJson>> GetCursorWalkerAsync(ListArgs? Args, CancellationToken Token)
    {
        return GetCursorWalkerAsync<TJson>(Args, Token);
    }

    public virtual Task<TJson> GetAsync(string Id, CancellationToken Token = default(CancellationToken))
    {
        return GetAsync<TJson>(Id, Token);
    }

    public Task<TJson> InsertAsync(object Request, CancellationToken Token = default(CancellationToken))
    {
        return InsertAsync<TJson>(Request, Token);
    }
}
