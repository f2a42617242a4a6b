/*
 * Declares fetching one cost recovery's detail by id, and fetching global cost recoveries between
 * two dates.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.CostRecoveryDetails;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.GlobalCostRecovery;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IGlobalCostRecoveryEndpoint : IApiEndpoint
{
    Task<CostRecoveryDetailJson> GetAsync(
        string CostRecoveryId,
        CancellationToken Token = default
    );

    /// <summary>
    /// Unlike most endpoint methods here, Token has no default, so every caller must pass one; the
    /// array may be null.
    /// </summary>
    Task<ImmutableArray<GlobalCostRecoveryJson>?> GetPageAsync(
        DateTimeOffset FromDate,
        DateTimeOffset TillDate,
        CancellationToken Token);
}
