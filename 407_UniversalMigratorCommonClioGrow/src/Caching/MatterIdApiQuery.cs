/*
 * Narrows the inherited matter slug listing to those whose slug, after Coalesce, is included by
 * Filter_Slugs, and returns the survivors sorted ascending by slug.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Connectivity.ClioGrow;

namespace UniversalMigrator.Common.ClioGrow.Caching;

public class MatterIdApiQuery : ApiQuery<SlugJson<MatterJson>>
{
    /// <summary>
    /// Decides which matter slugs survive the listing.
    /// </summary>
    public required Filter_Ids<MatterJson, string> Filter_Slugs {protected get; init;}

    protected override IAsyncEnumerable<SlugJson<MatterJson>> GetValuesAsync(
        ApiClient ApiClient,
        CancellationToken Token
    )
    {
        return base.GetValuesAsync(ApiClient, Token)
            .Where(x => Filter_Slugs.Includes(x.Slug.Coalesce()))
            .OrderBy(x => x.Slug);
    }
}
