namespace UniversalMigrator.Connectivity.NordVpn;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Represents a view over a server IP object.
/// </summary>
public record ServerViewIp : IdRecord<long>
{
    /// <summary>
    /// View of the parent <see cref="ServerJsonIp"/>'s <see cref="ServerJsonIp.CreatedAt"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJsonIp.CreatedAt"/> for more information.
    /// </remarks>
    public required DateTimeOffset Created_At { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJsonIp"/>'s <see cref="ServerJsonIp.UpdatedAt"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJsonIp.UpdatedAt"/> for more information.
    /// </remarks>
    public required DateTimeOffset Updated_At { get; init; }
    
    /// <summary>
    /// View over the parent <see cref="ServerJsonIp"/>'s <see cref="ServerJsonIp.Ip"/>'s <see cref="ServerJsonIpIp.Protocol"/> value categorised into a <see cref="ServerViewIpType"/>.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJsonIp.Ip"/>'s <see cref="ServerJsonIpIp.Protocol"/> for more information.
    /// </remarks>
    public required ServerViewIpType Type { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJsonIp"/>'s <see cref="ServerJsonIp.Version"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJsonIp.Version"/> for more information.
    /// </remarks>
    public required long Version { get; init; }
}
