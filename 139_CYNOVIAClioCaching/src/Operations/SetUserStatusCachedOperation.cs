/*
 * Sends a status change for one user id and mirrors the returned user into the local user table.
 * SetUserStatusCachedOperation keeps the endpoints and table, and ByRequest bundles them with the
 * id and the enabled flag into a SetUserStatusCachedRequest. Calling InvokeAsync on that request
 * performs the call, checks the payload, upserts it and returns it.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

using Endpoint = UserEndpoint;
using CachedEndpoint = UserCachedEndpoint;

public class SetUserStatusCachedOperation(CachedEndpoint CachedEndpoint, Endpoint Endpoint, TableAccessor<long, UserJson, UserStorage> Table) : CachedOperation<long, UserJson, UserStorage>(CachedEndpoint, Endpoint, Table)
{
    protected CachedEndpoint UserCachedEndpoint { get; private set; } = CachedEndpoint;
    protected Endpoint UserEndpoint { get; private set; } = Endpoint;
    
    public SetUserStatusCachedRequest ByRequest(long UserId, bool Enabled) => new SetUserStatusCachedRequest(UserId, Enabled, UserCachedEndpoint, UserEndpoint, Table);
}

public class SetUserStatusCachedRequest(long UserId, bool Enabled, CachedEndpoint CachedEndpoint, Endpoint Endpoint, TableAccessor<long, UserJson, UserStorage> Table) : CachedRequest<long, UserJson, UserStorage>(CachedEndpoint, Endpoint, Table), IRequest<UserJson>
{
    protected long UserId { get; private set; } = UserId;
    protected bool Enabled { get; private set; } = Enabled;
    protected Endpoint UserEndpoint { get; private set; } = Endpoint;
    
    public async Task<UserJson> InvokeAsync(CancellationToken Token = default)
    {
        var ApiResponse = await UserEndpoint.SetUserStatus.ByRequest(UserId, Enabled).AsJsonOrExceptionAsync(true, Token).DefaultAwait();
        var Entity = ApiResponse?.Data;
        // A missing payload is reported under the id text Current_User, not under the UserId that
        // was sent.
        if (Entity is null) throw NotFoundException.FromMissingId("Current_User");
        
        // The entity returned by the server is stored, rather than a locally edited copy, so the
        // table matches what the API reported.
        await Table.UpsertAsync(true, Entity).DefaultAwait();
        return Entity;
    }
}
