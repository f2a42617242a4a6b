using UniversalMigrator.Connectivity.Tallerel;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Contexts associated with each item
/// </summary>
internal record AgentContext : DisplayRecord
{
    /// <summary>
    /// The API Client
    /// </summary>
    public required ApiClient ApiClient { get; init; }
}
