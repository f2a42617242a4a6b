/*
 * Feeds activity templates to the ApiQuery base by fetching the whole list in one call and
 * yielding each item.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class ActivityTemplateQuery : ApiQuery<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities.ActivityTemplateJson>
{
    protected override async IAsyncEnumerable<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities.ActivityTemplateJson> GetValuesAsync(UniversalMigrator.Connectivity.LeapDesktop.IApiClient ApiClient, CancellationToken Token)
    {
        var Respond = await ApiClient.ActivityTemplate.ListAsync(Token).DefaultAwait();

        // Items are yielded in the order the list call returned them.
        foreach (var B in Respond.EmptyIfNull())
            yield return B;
    }
}
