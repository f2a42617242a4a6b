/*
 * Undoes a migrated contact by deleting it by long Id through the uncached Contacts endpoint,
 * ignoring the response after AsJsonOrExceptionAsync.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

class ContactAgent : Agent<ContactPacket, long, Include_Contact>
{
    protected override async Task DeleteItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        (await ApiClient.Contacts.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
    }
}
