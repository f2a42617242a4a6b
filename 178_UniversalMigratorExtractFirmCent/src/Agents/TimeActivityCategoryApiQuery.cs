/*
 * Streams every time activity category from a single list call, yielding nothing when billing is
 * off.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Connectivity.FirmCentral;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class TimeActivityCategoryApiQuery : ApiQuery<TimeActivityCategoryJson>
{
    protected override async IAsyncEnumerable<TimeActivityCategoryJson> GetValuesAsync(ApiClient ApiClient,
        [EnumeratorCancellation] CancellationToken Token)
    {
        // With billing off, the sequence ends empty before any request is made to the client.
        if (!this.Features.HasFeature_Billing)
            yield break;

        await foreach (var Get in ApiClient.TimeActivityCategories.ListAsync(Token).DefaultAwait())
            yield return Get;
    }

    public required FeatureApiCache Features { protected get; init; }
}
