/*
 * Provides two concrete user endpoints for a library. Both build the same roles, offset, limit and
 * total query pairs and differ only in base URI: LibraryUserEndpoint resolves through
 * WorkOrWebUri, and AdminLibraryUserEndpoint through WorkOrCcUri. The admin variant also creates
 * users by posting to its users path and then rereading the new user through the base's GetItem
 * query.
 */
using System;
using System.Collections.Immutable;
using System.Linq;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public class LibraryUserEndpoint : LibraryUserEndpointBase
{
    public override Task<ImmutableArray<LibraryUserJson>> GetPageAsync(long CustomerId, string Library, SkipFilter Filter, bool? Roles, CancellationToken Token)
    {
        // The roles pair is always included in the array, whatever Roles holds; GetBool decides
        // its value.
        var data = new (string, string)[]
        {
            (ArgRequests.ROLES, ArgRequests.GetBool(Roles)),
            (ArgRequests.OFFSET, ArgRequests.GetOffset(Filter.Skip)),
            (ArgRequests.LIMIT, ArgRequests.GetLimit(Filter.Take)),
            (ArgRequests.TOTAL, Total(Filter.Skip))
        };
        return GetListAsync<LibraryUserJson>(ApiClient.DefaultSender, WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.users}", data), Token);
    }
}

public class AdminLibraryUserEndpoint : LibraryUserEndpointBase
{
    public override Task<ImmutableArray<LibraryUserJson>> GetPageAsync(long CustomerId, string Library, SkipFilter Filter, bool? Roles, CancellationToken Token)
    {
        var data = new (string, string)[]
        {
            (ArgRequests.ROLES, ArgRequests.GetBool(Roles)),
            (ArgRequests.OFFSET, ArgRequests.GetOffset(Filter.Skip)),
            (ArgRequests.LIMIT, ArgRequests.GetLimit(Filter.Take)),
                (ArgRequests.TOTAL, Total(Filter.Skip))
        };
        return GetListAsync<LibraryUserJson>(ApiClient.DefaultSender, WorkOrCcUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.users}", data), Token);
    }

    public async Task<LibraryUserJson?> AddAsync(long CustomerId, string Library, AddLibraryUserCommand Content, CancellationToken Token = default)
    {
        var url = WorkOrCcUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.users}");
        await InsertAsync<ResponseJson>(ApiClient.DefaultSender, url, Content, Token).DefaultAwait().Ignore();
        // The reread uses the id supplied in Content, or x.emptyString when Content.Id.Value is
        // null. Its result, not the insert response, is what the caller receives.
        var data = GetItem(CustomerId, Library, Content.Id.Value ?? x.emptyString);
        return await data.GetItemAsync(Token).DefaultAwait();
    }
}
