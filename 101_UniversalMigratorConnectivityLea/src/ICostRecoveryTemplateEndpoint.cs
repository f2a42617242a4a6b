/*
 * Declares listing every cost recovery template in one call; the nullable array must be checked
 * before use.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface ICostRecoveryTemplateEndpoint : IApiEndpoint
{
    Task<ImmutableArray<CostRecoveryTemplateJson>?> ListAsync(
        CancellationToken Token = default
    );
}
