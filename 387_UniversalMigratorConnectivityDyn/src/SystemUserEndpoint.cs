/*
 * Reads system users from their table and finds the calling user in two steps: a who-am-I request,
 * then a normal lookup by the returned id.
 */
using EndpointTables = UniversalMigrator.Connectivity.DynamicsBase.EndpointTablesBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class SystemUserEndpoint
    : TableEndpointBase<SystemUserJson, ApiClientBase>
{
    public SystemUserEndpoint()
        : base(EndpointTables.SystemUser)
    {
    }

    public async Task<SystemUserJson?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        string Uri            = DataUri(ShardUris.SystemUserWhoAmI);
        WhoAmIJson? Whoami     = await ApiClient.AcceptJsonAsync<WhoAmIJson>(Uri, Token).DefaultAwait();
        // If the who-am-I response is null, a null Id is passed on to GetAsync.
        return await GetAsync(Whoami?.UserId, Token).DefaultAwait();
    }
}
