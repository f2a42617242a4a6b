/*
 * Lists users page by page, fetches one user by id, and resolves the user named in the system
 * information reply.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.Egnyte;

public class UserEndpoint : PageEndpoint<long, UserJson>
{
    private static string Endpoint { get; } = "/pubapi/v2/users";
    protected override Task<ImmutableArray<UserJson>?> GetPageInternalAsync(FilterRequest Request, CancellationToken Token)
    {
        return GetResultArrayAsync<UserJson>(Endpoint, Request, Token);
    }

    protected override Task<UserJson?> GetInternalAsync(string Id, CancellationToken Token)
    {
        return GetItemAsync<UserJson>($"{Endpoint}/{Id}", null, Token);
    }
    
    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        var Info = await ApiClient.SystemInfo.GetAsync(Token).DefaultAwait();
        // The user id from system info is turned into a string; if the info or its user is null,
        // the interpolation yields an empty id.
        return await GetAsync($"{Info?.User?.Id}", Token).DefaultAwait();
    }
}
