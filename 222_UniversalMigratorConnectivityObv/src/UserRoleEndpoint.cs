/*
 * Fetches every user role from the "userrole" path through the shared list helper.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public class UserRoleEndpoint : Endpoint<UserRoleJson>, IGetAllEndpoint<UserRoleJson>
{
    public Task<ImmutableArray<UserRoleJson>?> ListAsync(CancellationToken Token = default)
      => GetListAsync<UserRoleJson>("userrole", null, Token);
}
