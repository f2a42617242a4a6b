/*
 * Streams cached reimburse charges that pass the inclusion check and have not been invoiced,
 * turning each into one framed expense entry.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Quickbooks;
using UniversalMigrator.Storage;

using Intuit.Ipp.Data;
using UniversalMigrator.Common.Quickbooks.Agents;

namespace UniversalMigrator.Extract.Quickbooks.Agents;

internal class ActivityUnbilledExpenseEntryAgent : Agent<ReimburseCharge, Include_ExpenseActivity_Unbilled>
{
    public required ReimburseChargeApiClientCache Cache { protected get; init; }

    /// <summary>
    /// Yields exactly one frame per charge, built from its expense entry.
    /// </summary>
    protected async override IAsyncEnumerable<object> ConvertItemAsync(ReimburseCharge Input, QueryExtractorInputContext InputContext, ApiClient ApiClient) {
        yield return FrameExtensions.Create(CreateExpenseEntry(Input));
    }

    /// <summary>
    /// Filters the cached values in memory, inclusion check first, keeping only charges whose
    /// HasBeenInvoiced is false, then exposes them as an async sequence.
    /// </summary>
    protected override IAsyncEnumerable<ReimburseCharge> GetItemsAsync(CancellationToken Token) => 
        Cache.SafeValues
        .Where(x => IsIncluded(x))
        .Where(x => x.HasBeenInvoiced is false)
        .ToAsyncEnumerable();
}
