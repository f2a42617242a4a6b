/*
 * Scope resolver options whose cabinet is taken from the engine's configured authorization
 * cabinet.
 */
using UniversalMigrator.Common.NetDocuments.Agents;

namespace UniversalMigrator.Extract.IxroNo.NetDocuments.Agents;

internal record CabinetResolverAgentOptions : ScopeResolverAgentOptionsBase
{
    /// <summary>
    /// Leaves CabinetId at its base default.
    /// </summary>
    public CabinetResolverAgentOptions () { }
    public CabinetResolverAgentOptions (MigrationEngineOptions Options)
    {
        CabinetId = Options.Authorization_Cabinet;
    }
}
