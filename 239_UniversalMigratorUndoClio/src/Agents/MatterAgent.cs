/*
 * Deletes a migrated matter from Clio by its id through the uncached client, discarding the parsed
 * response.
 */
namespace UniversalMigrator.Undo.Clio.Agents;

internal class MatterAgent : Agent<MatterPacket, long, Include_Matter>
{
    protected override async Task DeleteItemAsync(Frame<MatterPacket> Input, ConcurrentInjectorAgent9Context Context,
        CachedApiClient ApiClient, long Id)
    {
        (await ApiClient.Matters.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync(true).DefaultAwait()).Ignore();
    }
}
