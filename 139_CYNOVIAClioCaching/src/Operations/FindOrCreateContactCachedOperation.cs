/*
 * Builds find-or-create requests that look up a contact by email. Each request gets this
 * operation's endpoints and table, plus the single AsyncLock held here. All requests made from one
 * instance therefore share that lock and run their create step one at a time.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Operations;
using Nito.AsyncEx;

namespace CYNOVIA.Clio.Caching.Operations;

public class FindOrCreateContactCachedOperation : CachedOperation<long, ContactJson, ContactStorage >
{
    protected ContactCachedEndpoint ContactCachedEndpoint { get; }
    protected ContactEndpoint ContactEndpoint { get; }
    /// <summary>
    /// One lock for the whole instance, not one per email, so creates for different addresses also
    /// wait on each other.
    /// </summary>
    protected AsyncLock ConcurrencyLock { get;  } = new AsyncLock();
    
    public FindOrCreateContactCachedOperation(
        ContactCachedEndpoint CachedEndpoint,
        ContactEndpoint Endpoint, 
        TableAccessor<long, ContactJson, ContactStorage> Table
    ) : base(CachedEndpoint, Endpoint, Table)
    {
        this.ContactCachedEndpoint = CachedEndpoint;
        ContactEndpoint = Endpoint;
    }

    public FindOrCreateContactCachedRequest ByEmail(
        string Email,
        FindOrCreateContactOptions? Options = null
    ) =>
        new(Email, Options, ConcurrencyLock, ContactCachedEndpoint, ContactEndpoint, Table);
}
