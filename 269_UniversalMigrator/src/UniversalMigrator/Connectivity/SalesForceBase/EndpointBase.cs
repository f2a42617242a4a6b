using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.SalesForceBase.Json;

namespace UniversalMigrator.Connectivity.SalesForceBase;

/// <summary>
/// The base endpoint without generics
/// </summary>
public abstract class EndpointBase : DisplayClass
{
    /// <summary>
    /// Gets the table name for this endpoint
    /// </summary>
    public string TableName { get; }

    /// <summary>
    /// Initializes a new instance of the <see cref="EndpointBase"/> class.
    /// </summary>
    /// <param name="TableName">The table name</param>
    protected EndpointBase(string TableName)
    {
        // The table name is fixed at construction and has no setter, so an endpoint instance
        // always targets the same table for its whole lifetime.
        this.TableName = TableName;
    }

    /// <summary>
    /// Updates an item and returns the updated ID
    /// </summary>
    /// <typeparam name="TData">The type of data to update</typeparam>
    /// <param name="Id">The ID to update</param>
    /// <param name="Data">The data to send to the object</param>
    /// <param name="token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the ID</returns>
    public abstract Task<string> UpdateIdAsync<TData>(string Id, TData Data, CancellationToken token = default);

    /// <summary>
    /// Updates an item and returns the updated ID
    /// </summary>
    /// <typeparam name="TData">The type of data to update</typeparam>
    /// <param name="Id">The ID to update</param>
    /// <param name="Data">The data to send to the object</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the ID</returns>
    public abstract Task<string> UpsertIdAsync<TData>(string Id, TData Data, CancellationToken Token = default);

    /// <summary>
    /// Adds an item and returns the updated ID
    /// </summary>
    /// <typeparam name="TData">The type of data to add</typeparam>
    /// <param name="Data">The data to send to the object</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the ID</returns>
    public abstract Task<string> AddIdAsync<TData>(TData Data, CancellationToken Token = default);
}

/// <summary>
/// The base endpoint
/// </summary>
/// <typeparam name="TJson">The JSON type of the</typeparam>
public abstract class EndpointBase<TJson> : EndpointBase
{
    /// <summary>
    /// Initializes a new instance of the <see cref="EndpointBase{TJson}"/> class.
    /// </summary>
    /// <param name="TableName">The table name</param>
    protected EndpointBase(string TableName) : base(TableName)
    {
    }

    /// <summary>
    /// Add or update an item returning the JSON
    /// </summary>
    /// <param name="FullAsync">The call returning the full JSON</param>
    /// <param name="IdAsync">The call returning the ID</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the JSON</returns>
    public abstract Task<TJson> DynamicAsync(Func<CancellationToken, Task<TJson>> FullAsync,
        Func<CancellationToken, Task<string>> IdAsync, CancellationToken Token = default);

    /// <summary>
    /// Adds an item and returns the JSON
    /// </summary>
    /// <typeparam name="TData">The type of the data to send to the object</typeparam>
    /// <param name="Data">The data to send to the object</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the JSON</returns>
    public abstract Task<TJson> AddFullAsync<TData>(TData Data, CancellationToken Token = default);

    /// <summary>
    /// Adds an item and returns the JSON
    /// </summary>
    /// <typeparam name="TData">The type of the data to send to the object</typeparam>
    /// <param name="Data">The data to send to the object</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the JSON</returns>
    public abstract Task<TJson> AddDynamicAsync<TData>(TData Data, CancellationToken Token = default);

    /// <summary>
    /// Updates an item and returns the JSON
    /// </summary>
    /// <typeparam name="TData">The type of the data to send to the object</typeparam>
    /// <param name="Id">The ID to update</param>
    /// <param name="Data">The data to send to the object</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the JSON</returns>
    public abstract Task<TJson> UpdateFullAsync<TData>(string Id, TData Data, CancellationToken Token = default) ;

    /// <summary>
    /// Updates an item and returns the JSON
    /// </summary>
    /// <typeparam name="TData">The type of the data to send to the object</typeparam>
    /// <param name="Id">The ID to update</param>
    /// <param name="Data">The data to send to the object</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the JSON</returns>
    public abstract Task<TJson> UpdateDynamicAsync<TData>(string Id, TData Data, CancellationToken Token = default);

    /// <summary>
    /// Upserts an item and returns the JSON
    /// </summary>
    /// <typeparam name="TData">The type of the data to send to the object</typeparam>
    /// <param name="Id">The ID to update</param>
    /// <param name="Data">The data to send to the object</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the JSON</returns>
    public abstract Task<TJson> UpsertDynamicAsync<TData>(string Id, TData Data, CancellationToken Token = default);

    /// <summary>
    /// Upserts an item and returns the JSON
    /// </summary>
    /// <typeparam name="TData">The type of the data to send to the object</typeparam>
    /// <param name="Id">The ID to update</param>
    /// <param name="Data">The data to send to the object</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the JSON</returns>
    public abstract Task<TJson> UpsertFullAsync<TData>(string Id, TData Data, CancellationToken Token = default);

    /// <summary>
    /// Gets the specified ID
    /// </summary>
    /// <param name="Id">The application ID</param>
    /// <param name="Search_All">Search all fields in the database.</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the matching item</returns>
    public abstract Task<TJson> GetAsync(string Id, bool? Search_All = default, CancellationToken Token = default);

    /// <summary>
    /// Tries to get the specified ID
    /// </summary>
    /// <param name="Id">The application ID</param>
    /// <param name="Search_All">Search all fields in the database.</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>An awaitable task containing the matching item</returns>
    public abstract Task<TJson> TryGetAsync(string Id, bool? Search_All = default, CancellationToken Token = default);

    /// <summary>
    /// Gets the matching items
    /// </summary>
    /// <param name="Id">The application ID</param>
    /// <param name="Search_All">Search all fields in the database.</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>A sequence of the matching items</returns>
    public abstract IAsyncEnumerable<TJson> FilterAsync(string Id,
        bool? Search_All = default, CancellationToken Token = default);

    /// <summary>
    /// Gets the matching items
    /// </summary>
    /// <param name="Ids">The IDs to match</param>
    /// <param name="Search_All">Search all fields in the database.</param>
    /// <param name="Token">An optional cancellation token</param>
    /// <returns>A sequence of the matching items</returns>
    public abstract IAsyncEnumerable<TJson> FilterAsync(IEnumerable<string> Ids, bool? Search_All = default,
    [EnumeratorCancellation]  CancellationToken Token = default);

    /// <summary>
    /// Gets the list of all items with optional paging
    /// </summary>
    /// <param name="Token">The cancellation token</param>
    /// <returns>A list of matching items</returns>
    public IAsyncEnumerable<TJson> ListAsync(
        [EnumeratorCancellation] CancellationToken Token = default) =>
        ListAsync(new(), Token);

    /// <summary>
    /// Gets the list of all items with optional paging
    /// </summary>
    /// <param name="Input">The input parameters</param>
    /// <param name="Token">The cancellation token</param>
    /// <returns>An async enumerable of the matching items</returns>
    public abstract IAsyncEnumerable<TJson> ListAsync(SearchRequest Input,
        [EnumeratorCancellation] CancellationToken Token = default);

    /// <summary>
    /// Gets a single page of results
    /// </summary>
    /// <param name="Input">The search request.</param>
    /// <param name="Token">The cancellation token to use.</param>
    /// <returns>A page result containing the page and information about it</returns>
    public abstract Task<GetPageResponseJson<TJson>> GetPageAsync(SearchRequest Input, CancellationToken Token = default);
}
