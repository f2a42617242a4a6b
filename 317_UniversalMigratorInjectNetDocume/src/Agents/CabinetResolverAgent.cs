/*
 * Defines the options and agent that resolve the cabinet scope from the authenticated API clients.
 * This code adds only the cabinet id source and the constructor wiring; the resolving behaviour
 * comes from the scope-resolver base types.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Inject.NetDocuments.Agents;

/// <summary>
/// Cabinet Resolver Agent Options
/// </summary>
internal record CabinetResolverAgentOptions : ScopeResolverAgentOptionsBase
{
    public CabinetResolverAgentOptions()
    {
    }

    /// <summary>
    /// Copies the cabinet id from the engine's authorization-cabinet option after the parameterless
    /// constructor has run.
    /// </summary>
    public CabinetResolverAgentOptions(MigrationEngineOptions Options) : this()
    => CabinetId = Options.Authorization_Cabinet;
}


/// <summary>
/// Cabinet Resolver Agent
/// </summary>
internal class CabinetResolverAgent : ScopeResolverAgentBase<CabinetResolverAgentOptions>
{
    public CabinetResolverAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults) : base(ApiClientResults)
    {
    }
}
