/*
 * Calls the import-detail Start action for one id and stores the import detail that the API
 * returns in the local table. The operation object holds the endpoints and table, and ById copies
 * them, together with the id, into a fresh StartImportDetailCachedRequest. Its InvokeAsync makes
 * the call, requires a non-null Data payload, upserts it and returns that same object.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Exceptions;
using CYNOVIA.Clio.Http.Operations;

namespace CYNOVIA.Clio.Caching.Operations;

using Endpoint = ImportDetailEndpoint;
using CachedEndpoint = ImportDetailCachedEndpoint;

public class StartImportDetailCachedOperation(CachedEndpoint CachedEndpoint, Endpoint Endpoint, TableAccessor<long, ImportDetailJson, ImportDetailStorage> Table) : CachedOperation<long, ImportDetailJson, ImportDetailStorage>(CachedEndpoint, Endpoint, Table)
{
    protected CachedEndpoint ImportDetailCachedEndpoint { get; private set; } = CachedEndpoint;
    protected Endpoint ImportDetailEndpoint { get; private set; } = Endpoint;
    
    public StartImportDetailCachedRequest ById(long Id) => new StartImportDetailCachedRequest(Id, ImportDetailCachedEndpoint, ImportDetailEndpoint, Table);
}

public class StartImportDetailCachedRequest(long Id, ImportDetailCachedEndpoint CachedEndpoint, ImportDetailEndpoint Endpoint, TableAccessor<long, ImportDetailJson, ImportDetailStorage> Table) : CachedRequest<long, ImportDetailJson, ImportDetailStorage>(CachedEndpoint, Endpoint, Table), IRequest<ImportDetailJson>
{
    protected long Id { get; private set; } = Id;
    protected ImportDetailEndpoint ImportDetailEndpoint { get; private set; } = Endpoint;
    
    public async Task<ImportDetailJson> InvokeAsync(CancellationToken Token = default)
    {
        var ApiResponse = await ImportDetailEndpoint.Start.ById(Id).AsJsonOrExceptionAsync(true, Token).DefaultAwait();
        var Entity = ApiResponse?.Data;
        // Unlike the user operations, this call passes no id text to FromMissingId.
        if (Entity is null) throw NotFoundException.FromMissingId();
        
        // The upsert runs only after the call succeeds, so the table holds the state the server
        // reported after starting.
        await Table.UpsertAsync(true, Entity).DefaultAwait();
        return Entity;
    }
}
