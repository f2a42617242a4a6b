/*
 * Reads and changes the user membership of one library group. Paging goes from PageFilter to
 * SkipFilter to offset, limit and total pairs on the group's members path. Adding and removing
 * build a LibraryGroupMemberCommand with the Add or Delete action and the User data type. Both
 * funnel into InvokeAsync, which sends the command with PUT to that same members path and discards
 * the response body.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public class LibraryGroupMemberEndpoint : Endpoint
{
    public LibraryGroupMemberListQuery List(long CustomerId, string Library, string Group) => new()
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
        Group = Group
    };

    internal Task<ImmutableArray<LibraryUserJson>> GetPageAsync(long CustomerId, string Library, string Group, PageFilter Filter, CancellationToken Token)
#pragma warning disable CA2012 // Use ValueTasks correctly.
        => GetPageAsync(CustomerId, Library, Group, Filter.ToSkipFilter(), Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.

    internal Task<ImmutableArray<LibraryUserJson>> GetPageAsync(long CustomerId, string Library, string Group, SkipFilter Filter, CancellationToken Token)
    {
        // The query pairs mirror the other list endpoints: offset from Skip, limit from Take and
        // total from Skip.
        var data = new (string, string)[]
                {
                    (ArgRequests.OFFSET, ArgRequests.GetOffset(Filter.Skip)),
                    (ArgRequests.LIMIT, ArgRequests.GetLimit(Filter.Take)),
                    (ArgRequests.TOTAL, Total(Filter.Skip))
                };
        return GetListAsync<LibraryUserJson>(ApiClient.DefaultSender, WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.groups}/{Group}/{c.members}", data), Token);
    }

    /// <summary>
    /// Wraps the single user in a one-element array, so single and bulk calls share one code path
    /// and send one request.
    /// </summary>
    public Task AddAsync(long CustomerId, string Library, string Group, string User, CancellationToken Token = default)
#pragma warning disable RS0030 // Do not use banned APIs
#pragma warning disable CA2012 // Use ValueTasks correctly.
        => AddAsync(CustomerId, Library, Group, new[] { User }, Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.
#pragma warning restore RS0030 // Do not use banned APIs

    public Task AddAsync(long CustomerId, string Library, string Group, IEnumerable<string> User, CancellationToken Token = default)
    {
        // User is materialized once here, before any request is made. An empty sequence still
        // produces a command with empty Data, and that command is sent.
        var data = new LibraryGroupMemberCommand
        {
            Action = LibraryGroupMemberCommandAction.Add,
            Data_Type = LibraryGroupMemberCommandDataType.User,
            Data = User.ToImmutableArray()
        };
        return InvokeAsync(CustomerId, Library, Group, data, Token);
    }

    public Task RemoveAsync(long CustomerId, string Library, string Group, string User, CancellationToken Token = default)
#pragma warning disable RS0030 // Do not use banned APIs
#pragma warning disable CA2012 // Use ValueTasks correctly.
        => RemoveAsync(CustomerId, Library, Group, new[] { User }, Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.
#pragma warning restore RS0030 // Do not use banned APIs

    public Task RemoveAsync(long CustomerId, string Library, string Group, IEnumerable<string> User, CancellationToken Token = default)
    {
        // Same shape as the add command except for the Delete action; one request removes all the
        // listed users.
        var data = new LibraryGroupMemberCommand
        {
            Action = LibraryGroupMemberCommandAction.Delete,
            Data_Type = LibraryGroupMemberCommandDataType.User,
            Data = User.ToImmutableArray()
        };
        return InvokeAsync(CustomerId, Library, Group, data, Token);
    }

    /// <summary>
    /// Public so callers can send a prebuilt command. The parsed ResponseJson is discarded, so the
    /// task completes with no value once PutAsync finishes.
    /// </summary>
    public async Task InvokeAsync(long CustomerId, string Library, string Group, LibraryGroupMemberCommand Command, CancellationToken Token = default)
    {
        var url = WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.groups}/{Group}/{c.members}");
        await PutAsync<ResponseJson>(ApiClient.DefaultSender, url, Command, Token).DefaultAwait().Ignore();
    }
}
