/*
 * Reports a fixed current user whose id, email and display name all take the same default value,
 * with no remote call, and lists it as the only user.
 */
namespace UniversalMigrator.Connectivity.Wix;

public class UserEndpoint : Endpoint<UserJson>
{
    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default!)
    {
        return new UserJson
        {
            Id = RemoteDefaults.ID,
            Email = RemoteDefaults.ID,
            Display_Name = RemoteDefaults.ID
        };
    }

    protected override async IAsyncEnumerable<UserJson> ListAsyncInternal(CancellationToken Token)
    {
        var user = await GetCurrentUserAsync(Token).DefaultAwait();
        if (user is not null)
        {
            yield return user;
        }
    }
}
