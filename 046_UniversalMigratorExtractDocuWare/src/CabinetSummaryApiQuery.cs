/*
 * Produces cabinet summaries by handing the value of Filter to DiscoverDrives and then yielding
 * each discovered summary in turn.
 */
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DocuWare.Caching;
using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare;

public class CabinetSummaryApiQuery : ApiQuery<CabinetSummaryJson>
{
    public required Authorization_Scope<ImmutableArray<Include_Drives>?> Filter
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<CabinetSummaryJson> GetValuesAsync(
        ApiClient ApiClient, UserJson User, [EnumeratorCancellation] CancellationToken Token)
    {
        // TryGetValue gives a nullable array, and it goes to discovery as is, null included.
        ImmutableArray<Include_Drives>? Drives = Filter.TryGetValue();

        // The whole discovery is gathered into a list before the first item is yielded, so a
        // caller sees nothing until every result has arrived. The User argument is not consulted.
        IReadOnlyCollection<CabinetSummaryJson> Values = await DiscoverDrives
            .DiscoverDrivesFromScopeAsync(ApiClient, Drives, Token)
            .ToListAsync(Token)
            .DefaultAwait();

        foreach (CabinetSummaryJson Value in Values)
        {
            yield return Value;
        }
    }
}
