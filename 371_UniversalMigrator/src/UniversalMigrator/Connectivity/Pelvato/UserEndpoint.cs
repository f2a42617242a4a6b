/*
 * Reads the staff listing and picks out the person behind the API client's own user:
 * GetCurrentUserAsync fetches all staff, maps the token's UserId to a user entry, then maps that
 * entry's PersonId to a person.
 */
using System.Collections.Immutable;
using System.Threading;

namespace UniversalMigrator.Connectivity.Pelvato;

/// <summary>
/// https://docs.pelvato.com/reference/get-getstaffoutput
/// </summary>
public class UserEndpoint : Endpoint
{
    public Task<GetStaffResponseJson> GetStaffAsync(
        CancellationToken Token = default)
    {
        // Users is a fixed name, unlike the sync endpoints, whose addresses come from a type name.
        string uri = AllUri("Users");
        return AcceptJsonAsync<GetStaffResponseJson>(
            ApiClient.DefaultSender, uri, Token);
    }
    
    /// <summary>
    /// Each call sends a fresh staff request; a null response or null CurrentUsers gives a null
    /// User, and the person lookup is then made with a null key.
    /// </summary>
    public async Task<PersonJson?> GetCurrentUserAsync(
        CancellationToken Token = default)
    {
        var UsersJson = await GetStaffAsync(Token).DefaultAwait();
        var User = UsersJson?.CurrentUsers?.TryGetValue(ApiClient.ApiClientToken.UserId);
        return UsersJson?.People?.TryGetValue(User?.PersonId);
    }
}
