/*
 * Declares searching transactions by term within an optional date range; both bounds default to
 * null, so a caller may pass only the term.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface ITransactionEndpoint : IApiEndpoint
{
    Task<TransactionSearchResponseJson> SearchAsync(
        string SearchTerm,
        DateTimeOffset? FromDate = null,
        DateTimeOffset? TillDate = null,
        CancellationToken Token = default
    );
}
