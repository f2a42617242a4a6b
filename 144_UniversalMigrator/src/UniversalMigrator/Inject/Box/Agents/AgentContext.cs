/*
 * Record carrying the ApiClient that DocumentFileAgent uses to reach Box.
 */
using UniversalMigrator.Connectivity.Box;

namespace UniversalMigrator.Inject.Box.Agents;

internal record AgentContext : DisplayRecord
{
    public required ApiClient ApiClient { get; init; }
}
