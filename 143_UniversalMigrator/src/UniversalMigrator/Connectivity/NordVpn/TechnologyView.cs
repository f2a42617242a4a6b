namespace UniversalMigrator.Connectivity.NordVpn;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Represents a view over the technologies available on a <see cref="ServerJson"/>.
/// </summary>
public record TechnologyView : ViewBase
{
    /// <summary>
    /// View over the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Technologies"/>'s <see cref="ServerJsonTechnology.Name"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJsonTechnology.Name"/> for more information.
    /// </remarks>
    public required string Name { get; init; }
    
    /// <summary>
    /// View over the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Technologies"/>'s <see cref="ServerJsonTechnology.Identifier"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJsonTechnology.Identifier"/> for more information.
    /// </remarks>
    public required string Identifier { get; init; }
    
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
