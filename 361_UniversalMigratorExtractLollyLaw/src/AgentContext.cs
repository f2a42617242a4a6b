/*
 * Record that carries the API client handed to each item conversion.
 */
using UniversalMigrator.Connectivity.LollyLaw;

namespace UniversalMigrator.Extract.LollyLaw.Agents;

internal record AgentContext : DisplayRecord
{
    public required ApiClient ApiClient { get; init; }
}
