/*
 * Holds what both library user endpoints share: query builders bound to the instance, the
 * PageFilter adapter onto the abstract SkipFilter paging method, and the single-user read.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public abstract class LibraryUserEndpointBase : Endpoint
{
    public abstract Task<ImmutableArray<LibraryUserJson>> GetPageAsync(long CustomerId, string Library, SkipFilter Filter, bool? Roles, CancellationToken Token);

    /// <summary>
    /// Only builds a LibraryUserListQuery bound to this endpoint; no request is sent until the
    /// query is run.
    /// </summary>
    public LibraryUserListQuery ListAsync(long CustomerId, string Library) => new()
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
    };

    public LibraryUserItemQuery GetItem(long CustomerId, string Library, string Id) => new()
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
        Id = Id
    };

    public Task<ImmutableArray<LibraryUserJson>> GetPageAsync(long CustomerId, string Library, PageFilter Filter, bool? Roles, CancellationToken Token)
#pragma warning disable CA2012 // Use ValueTasks correctly.
        => GetPageAsync(CustomerId, Library, Filter.ToSkipFilter(), Roles, Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.

    /// <summary>
    /// Always asks for roles and always resolves through WorkOrWebUri, for either subclass, because
    /// this method is not virtual and cannot be overridden.
    /// </summary>
    internal Task<ResponseJson<LibraryUserJson>?> GetResponseItemAsync(LibraryUserItemQuery Input, CancellationToken Token)
    {
        var data = new (string, string)[]
        {
            (ArgRequests.ROLES, ArgRequests.GetBool(true))
        };
        return GetResponseItemAsync<LibraryUserJson>(ApiClient.DefaultSender, WorkOrWebUri($"{c.customers}/{Input.CustomerId}/{c.libraries}/{Input.Library}/{c.users}/{Input.Id}", data), Token);
    }
}
