/*
 * Undoes a migrated email address without deleting it directly: it sends an update to the owning
 * contact whose email list holds only a delete request for this address Id. The action-plan filter
 * keeps only frames whose parent is a contact packet, and the Contacts map supplies that contact's
 * migrated id.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Undo.Clio.Agents;

class ContactEmailAddressAgent : Agent<EmailAddressPacket, long, Include_ContactEmailAddress>
{
    public required Map_Id_To_Result<ContactPacket, long> Contacts { protected get; init; }

    protected override IQueryable<Frame<EmailAddressPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<EmailAddressPacket>> DbSet) 
        => base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);

    protected override async Task DeleteItemAsync(Frame<EmailAddressPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        // Gets the contact's migrated id by looking up the frame's Final.Parent.Id in Contacts;
        // GetOrThrow is used rather than a default value.
        long contactId = StorageAccess.GetOrThrow(Input, Contacts, x => x.Final.Parent.Id);

        // The update names only this address, so other addresses on the contact are not listed.
        ContactRequest request = new()
        {
            Email_Addresses = new List<EmailAddressRequest>()
            {
                new DeleteEmailAddressRequest()
                {
                    Id = Id
                }
            }
        };

        (await ApiClient.Contacts.WithoutCaching.UpdateItem.WithId(contactId).ByData(request).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
    }
}
