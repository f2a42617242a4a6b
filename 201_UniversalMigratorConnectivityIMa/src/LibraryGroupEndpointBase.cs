/*
 * Defines the shape shared by group endpoints. Subclasses supply the paged list request and the
 * single-item response request. The base builds LibraryGroupListQuery and LibraryGroupItemQuery
 * objects bound to the instance and adapts PageFilter paging to the abstract SkipFilter overload.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public abstract class LibraryGroupEndpointBase : Endpoint
{
    public abstract Task<ImmutableArray<LibraryGroupJson>> GetPageAsync(long CustomerId, string Library, SkipFilter Filter, CancellationToken Token);

    public abstract Task<ResponseJson<LibraryGroupJson>?> GetResponseItemAsync(LibraryGroupItemQuery Input, CancellationToken Token);

    public LibraryGroupListQuery List(long CustomerId, string Library) => new()
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
    };

    /// <summary>
    /// Builds the query only; the request is made later through the query object.
    /// </summary>
    public LibraryGroupItemQuery Item(long CustomerId, string Library, string Id) => new()
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
        Id = Id
    };

    public Task<ImmutableArray<LibraryGroupJson>> GetPageAsync(long CustomerId, string Library, PageFilter Filter, CancellationToken Token)
#pragma warning disable CA2012 // Use ValueTasks correctly.
        => GetPageAsync(CustomerId, Library, Filter.ToSkipFilter(), Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.
}
