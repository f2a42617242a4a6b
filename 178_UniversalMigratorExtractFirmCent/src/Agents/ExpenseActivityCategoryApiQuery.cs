/*
 * Lists expense activity categories only when the billing feature is on; otherwise the sequence
 * ends empty without any request.
 */
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class ExpenseActivityCategoryApiQuery : ApiQuery<ExpenseActivityCategoryJson>
{
    public required FeatureApiCache Features { protected get; init; }

    protected override async IAsyncEnumerable<ExpenseActivityCategoryJson> GetValuesAsync(
        ApiClient ApiClient,
        CancellationToken Token)
    {
        if (Features.HasFeature_Billing)
        {
            // Each category is yielded as the listing is enumerated, rather than collected first.
            await foreach (ExpenseActivityCategoryJson X in ApiClient.ExpenseActivityCategories.ListAsync(Token).DefaultAwait())
            {
                yield return X;
            }
        }
    }
}
