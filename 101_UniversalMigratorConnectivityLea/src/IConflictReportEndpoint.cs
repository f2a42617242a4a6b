/*
 * Declares paged fetching of conflict reports from a row version, split by archived status,
 * returning a nullable array.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.ConflictCheck;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IConflictReportEndpoint : IApiEndpoint
{
    Task<ImmutableArray<ConflictReportJson>?> GetPageAsync(
        long RowVersion,
        bool IsArchived,
        CancellationToken Token = default
    );
}
