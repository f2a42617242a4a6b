/*
 * Implements IConflictReportEndpoint by passing GetPageAsync to the inherited InvokeAsync as a
 * lambda. The row version, archive flag and token are captured and reach the endpoint unchanged.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.ConflictCheck;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class ConflictReportEndpointAggregator : EndpointAggregator<IConflictReportEndpoint>, IConflictReportEndpoint
{
	public Task<ImmutableArray<ConflictReportJson>?> GetPageAsync(long RowVersion, bool IsArchived, CancellationToken Token = default(CancellationToken))
	{
		return InvokeAsync((IConflictReportEndpoint x) => x.GetPageAsync(RowVersion, IsArchived, Token));
	}
}
