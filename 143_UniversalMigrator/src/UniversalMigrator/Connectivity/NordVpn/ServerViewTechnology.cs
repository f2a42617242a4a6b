namespace UniversalMigrator.Connectivity.NordVpn;

using System.Collections.Immutable;

/// <summary>
/// Represents a view over the technologies available on a <see cref="ServerJson"/>.
/// </summary>
public record ServerViewTechnology : DisplayRecord
{
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJsonTechnology"/>.
    /// </summary>
    public required TechnologyView Technology { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Technologies"/>'s <see cref="ConnectivityStatus"/>.
    /// </summary>
    public required ConnectivityStatus Status { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Technologies"/>'s metadata points.
    /// </summary>
    public required ImmutableArray<ServerJsonTechnologyMetadata>? Metadata { get; init; }
}
