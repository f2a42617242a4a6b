/*
 * Runs one find-or-create for a contact by email. It checks the local cache first, then the remote
 * search, and creates a contact only when both find nothing. The create step runs under the
 * AsyncLock passed in by the operation, and the search is repeated inside that lock.
 */
using System.Collections.Immutable;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using Nito.AsyncEx;

namespace CYNOVIA.Clio.Caching.Operations;

public class FindOrCreateContactCachedRequest : 
    CachedRequest<long, ContactJson, ContactStorage>, 
    IRequest<ContactJson>
{
    protected ContactCachedEndpoint ContactCachedEndpoint { get; }
    protected string Email { get; }
    protected FindOrCreateContactOptions Options { get; }
    protected AsyncLock ConcurrencyLock { get; }
    
    public FindOrCreateContactCachedRequest(
        string Email,
        FindOrCreateContactOptions? Options,
        AsyncLock ConcurrencyLock,
        ContactCachedEndpoint CachedEndpoint,
        ContactEndpoint Endpoint,
        TableAccessor<long, ContactJson, ContactStorage> Table
    ) : base(CachedEndpoint, Endpoint, Table)
    {
        this.Email = Email;
        // A null Options is replaced with defaults, so the search and create flags are always
        // readable.
        this.Options = Options ?? new FindOrCreateContactOptions();
        this.ConcurrencyLock = ConcurrencyLock;
        this.ContactCachedEndpoint = CachedEndpoint;
    }

    async Task<ContactJson?> FindAsync(string Email)
    {
        ContactJson? Contact = null;
        
        if (Contact == null && Options.Search_Local)
        {
            // The first local pass matches only the primary address, exactly and case-sensitively,
            // and takes the oldest match by Created_At.
            Contact = (await CachedEndpoint.Cache.WhereJsonAsync(x => x.Primary_Email_Address == Email))
                .Values
                .OrderBy(x => x.Created_At)
                .FirstOrDefault();
        }
        
        if (Contact == null && Options.Search_Local)
        {
            // The fallback pass loads every cached contact and compares all of its addresses,
            // ignoring case.
            Contact = (await CachedEndpoint.Cache.WhereJsonAsync())
                .Values
                .Where(x => x.Email_Addresses.EmptyIfNull()
                    .Any(y => StringComparer.InvariantCultureIgnoreCase.Equals(y.Address, Email)))
                .OrderBy(x => x.Created_At)
                .FirstOrDefault();
        }

        if (Contact == null && Options.Search_Remote)
        {
            // The remote search is ascending by id, and its hits are checked again for an exact
            // address match ignoring case, because the query filter can return looser matches.
            Contact = await CachedEndpoint.AdaptiveSearch.AsPages(RequestJson.Empty() + QueryFilterRequestJson.Create(Email) +
                FilterRequests.Email_Only(true) + FilterRequests.OrderBy_Id(SortOrder.Ascending), null)
                .EnumerateItemsAsync()
                .Where(x => 
                    x.Email_Addresses.EmptyIfNull()
                    .Any(y => StringComparer.InvariantCultureIgnoreCase.Equals(y.Address, Email)))
                .FirstOrDefaultAsync();
        }

        return Contact;
    } 
    
    async Task<ContactJson?> CreateAsync(string Email)
    {
        ContactJson? Contact = null;

        if (Contact == null && Options.Can_Create)
        {
            // A caller-supplied OnCreate replaces the default, which adds a Person named after the
            // email with that address as its default.
            Contact = await (Options.OnCreate ?? OnCreate_Default)(Email);
        }

        return Contact;
    }

    async Task<ContactJson?> OnCreate_Default(string Email) => 
        await (CachedEndpoint.AddItem.ByData(new ContactRequest 
        {
            Type = ContactType.Person,
            Name = Email,
            Email_Addresses = new List<EmailAddressRequest>()
            {
                new AddEmailAddressRequest
                {
                    Default = true,
                    Value = Email
                }
            }
        })).InvokeAsync();

    public async Task<ContactJson?> InvokeAsync(CancellationToken Token = default)
    {
        ContactJson? Contact = null;
        
        // This first lookup is made without the lock, so a contact that already exists comes back
        // without waiting.
        Contact = await FindAsync(Email);

        if (Contact == null)
        {
            using (await ConcurrencyLock.LockAsync())
            {
                // The search is repeated inside the lock because another caller may have created
                // the contact while this one waited; without it, both could create one.
                Contact = await FindAsync(Email);
                
                if (Contact == null)
                {
                    Contact = await CreateAsync(Email);
                }
            }
        }

        return Contact;
    }
}
