/*
 * Streams cached time activities that pass the inclusion check and carry a Billable or NotBillable
 * status, turning each into one framed time entry.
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

internal class ActivityUnbilledTimeEntryAgent : Agent<TimeActivity, Include_TimeActivity_Unbilled>
{
    public required TimeActivityApiClientCache Cache { protected get; init; }

    /// <summary>
    /// Yields exactly one frame per activity, wrapping the time entry built from it.
    /// </summary>
    protected async override IAsyncEnumerable<object> ConvertItemAsync(TimeActivity Input, QueryExtractorInputContext InputContext, ApiClient ApiClient) {
        yield return FrameExtensions.Create(CreateTimeEntry(Input));
    }

    /// <summary>
    /// Filters the cached values in memory and exposes them as an async sequence; any other
    /// billable status value is skipped.
    /// </summary>
    protected override IAsyncEnumerable<TimeActivity> GetItemsAsync(CancellationToken Token) => 
        Cache.SafeValues
        .Where(x => IsIncluded(x))
        .Where(x => x.BillableStatus is BillableStatusEnum.Billable or BillableStatusEnum.NotBillable)
        .ToAsyncEnumerable();
}
