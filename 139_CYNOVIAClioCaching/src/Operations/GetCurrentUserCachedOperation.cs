/*
 * Fetches the current user from the user endpoint and writes the result into the local user table.
 * GetCurrentUserCachedOperation only stores the endpoints and table, and ByRequest hands them to a
 * new GetCurrentUserCachedRequest. That request's InvokeAsync makes the call, rejects a missing
 * payload, upserts the user and returns it.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

using Endpoint = UserEndpoint;
using CachedEndpoint = UserCachedEndpoint;

public class GetCurrentUserCachedOperation(CachedEndpoint CachedEndpoint, Endpoint Endpoint, TableAccessor<long, UserJson, UserStorage> Table) : CachedOperation<long, UserJson, UserStorage>(CachedEndpoint, Endpoint, Table)
{
    protected CachedEndpoint UserCachedEndpoint { get; private set; } = CachedEndpoint;
    protected Endpoint UserEndpoint { get; private set; } = Endpoint;
    
    public GetCurrentUserCachedRequest ByRequest() => new GetCurrentUserCachedRequest(UserCachedEndpoint, UserEndpoint, Table);
}

public class GetCurrentUserCachedRequest(CachedEndpoint CachedEndpoint, Endpoint Endpoint, TableAccessor<long, UserJson, UserStorage> Table) : CachedRequest<long, UserJson, UserStorage>(CachedEndpoint, Endpoint, Table), IRequest<UserJson>
{
    protected Endpoint UserEndpoint { get; private set; } = Endpoint;
    
    public async Task<UserJson> InvokeAsync(CancellationToken Token = default)
    {
        var ApiResponse = await UserEndpoint.GetCurrentUser.ByRequest().AsJsonOrExceptionAsync(true, Token).DefaultAwait();
        var Entity = ApiResponse?.Data;
        // A null response and a response without Data both end here, and the error is reported
        // with the fixed id text Current_User because no numeric id is known.
        if (Entity is null) throw NotFoundException.FromMissingId("Current_User");
        
        // The table is written only after the fetch succeeds, so a thrown error leaves it
        // untouched.
        await Table.UpsertAsync(true, Entity).DefaultAwait();
        return Entity;
    }
}
