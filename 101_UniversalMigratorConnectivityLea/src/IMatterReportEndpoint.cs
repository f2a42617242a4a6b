/*
 * Declares paging matter report rows from the last row version seen, returning a row-version
 * response.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.PowerBi;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IMatterReportEndpoint : IApiEndpoint
{
    Task<RowVersionResponseJson> GetPageAsync(
        long LastRowVersion,
        CancellationToken Token = default
    );
}
