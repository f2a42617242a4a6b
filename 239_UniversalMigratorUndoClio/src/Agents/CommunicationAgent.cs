/*
 * Undoes a migrated communication by deleting it by its long Id through the uncached
 * Communications endpoint, then ignoring the result of AsJsonOrExceptionAsync.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

class CommunicationAgent : Agent<CommunicationPacket, long, Include_Communication>
{
    protected override async Task DeleteItemAsync(Frame<CommunicationPacket> Input, ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        (await ApiClient.Communications.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
    }
}
