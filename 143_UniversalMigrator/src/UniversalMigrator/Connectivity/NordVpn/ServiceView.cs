namespace UniversalMigrator.Connectivity.NordVpn;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Represents a view over the services available on a <see cref="ServerJson"/>.
/// </summary>
public record ServiceView : ViewBase
{
    /// <summary>
    /// View over the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Services"/>'s <see cref="ServiceJson.Name"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServiceJson.Name"/> for more information.
    /// </remarks>
    public required string Name { get; init; }
    
    /// <summary>
    /// View over the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Services"/>'s <see cref="ServiceJson.Identifier"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServiceJson.Identifier"/> for more information.
    /// </remarks>
    public required ServiceJsonIdentifier Identifier { get; init; }
}
