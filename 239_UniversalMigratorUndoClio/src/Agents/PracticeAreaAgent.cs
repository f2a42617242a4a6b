/*
 * Deletes practice areas from the target by id, one item per call. The delete bypasses the cache,
 * and its reply is converted to JSON or an exception and then discarded.
 */
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class PracticeAreaAgent : Agent<PracticeAreaPacket, long, Include_PracticeArea>
{
    protected override async Task DeleteItemAsync(Frame<PracticeAreaPacket> Input, ConcurrentInjectorAgent9Context Context,
        CachedApiClient ApiClient, long Id)
        => (await ApiClient.PracticeAreas.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
}
