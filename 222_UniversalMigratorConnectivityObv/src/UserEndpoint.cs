/*
 * Lists users from the "user" path and treats the first one returned as the current user.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public class UserEndpoint : Endpoint<UserJson>, IGetAllEndpoint<UserJson>
{
    /// <summary>
    /// If the list is null or empty, the result is null.
    /// </summary>
    public async Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
        => (await ListAsync(Token).DefaultAwait()).EmptyIfNull().FirstOrDefault();

    public Task<ImmutableArray<UserJson>?> ListAsync(CancellationToken Token = default)
      => GetListAsync<UserJson>("user", null, Token);
}
