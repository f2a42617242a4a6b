/*
 * Undoes migrated fee activity templates by deleting the Clio activity description with the given
 * id, discarding the parsed response from the uncached client.
 */
namespace UniversalMigrator.Undo.Clio.Agents;

internal class FeeActivityTemplateAgent : Agent<FeeActivityTemplatePacket, long, Include_FeeActivityTemplate>
{
    protected override async Task DeleteItemAsync(Frame<FeeActivityTemplatePacket> Input,
        ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        (await ApiClient.ActivityDescriptions.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync(true).DefaultAwait()).Ignore();
    }
}
