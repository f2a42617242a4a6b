/*
 * Undoes migrated expense activity templates by deleting the Clio expense category with the given
 * id through the uncached client, discarding the parsed response.
 */
namespace UniversalMigrator.Undo.Clio.Agents;

internal class ExpenseActivityTemplateAgent : Agent<ExpenseActivityTemplatePacket, long, Include_ExpenseActivityTemplate>
{
    protected override async Task DeleteItemAsync(Frame<ExpenseActivityTemplatePacket> Input,
        ConcurrentInjectorAgent9Context Context, CachedApiClient ApiClient, long Id)
    {
        (await ApiClient.ExpenseCategories.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync(true).DefaultAwait()).Ignore();
    }
}
