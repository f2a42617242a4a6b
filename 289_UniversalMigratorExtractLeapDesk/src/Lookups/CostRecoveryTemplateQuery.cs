/*
 * Feeds cost recovery templates to the ApiQuery base: one CostRecoveryTemplate list call, then
 * each item is yielded in turn.
 */
namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

internal class CostRecoveryTemplateQuery : ApiQuery<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities.CostRecoveryTemplateJson>
{
    protected override async IAsyncEnumerable<UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities.CostRecoveryTemplateJson>
        GetValuesAsync(UniversalMigrator.Connectivity.LeapDesktop.IApiClient ApiClient, CancellationToken Token)
    {
        // The token is passed only to this call, not used by the yield loop.
        var Respond = await ApiClient.CostRecoveryTemplate.ListAsync(Token).DefaultAwait();

        foreach (var B in Respond.EmptyIfNull())
            yield return B;
    }
}
