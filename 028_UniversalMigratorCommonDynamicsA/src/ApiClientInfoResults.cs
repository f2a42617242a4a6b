using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Common.Dynamics.Agents;

/// <summary>
/// Results of validating a <see cref="UniversalMigrator.Connectivity.Dynamics.ApiClient" />.
/// </summary>
public record ApiClientInfoResults : ApiClientInfoResults<SystemUserJson, ApiClient>
{
    /// <summary>
    /// The parameterless constructor leaves every property at its default, so ApiClients may not be
    /// set before ToString reads its length.
    /// </summary>
    public ApiClientInfoResults()
    {
    }

    /// <summary>
    /// Create a new <see cref="ApiClientInfoResults" />.
    /// </summary>
    /// <param name="Results">The result of the operation.</param>
    public ApiClientInfoResults(
        ApiClientInfoResults<SystemUserJson, ApiClient> Results)
    {
        // Every property is copied from the given results, so this record holds the same clients,
        // maps and defaults as the base-typed results it wraps.
        ApiClients = Results.ApiClients;

        ByClient = Results.ByClient;
        ByUser = Results.ByUser;

        ByClients = Results.ByClients;
        ByUsers = Results.ByUsers;

        DefaultClient = Results.DefaultClient;
        DefaultUser = Results.DefaultUser;
    }

    /// <inheritdoc />
    public override string ToString()
        =>
            $$"""
              {{nameof(ApiClientInfoResults)}} { {{nameof(ApiClients)}} = {{ApiClients.Length.ToString().Red()}} }
              """;
}
