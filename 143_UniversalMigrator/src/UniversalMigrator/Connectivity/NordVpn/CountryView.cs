namespace UniversalMigrator.Connectivity.NordVpn;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Represents a view over a <see cref="LocationJson"/>'s <see cref="LocationJson.Country"/>.
/// </summary>
public record CountryView : IdRecord<long>
{
    /// <summary>
    /// View of the parent <see cref="LocationJson"/>'s <see cref="LocationJson.Country"/>'s <see cref="CountryJson.Name"/>.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="CountryJson.Name"/> for more information.
    /// </remarks>
    public required string Name { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="LocationJson"/>'s <see cref="LocationJson.Country"/>'s <see cref="CountryJson.Code"/>.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="CountryJson.Code"/> for more information.
    /// </remarks>
    public required string Code { get; init; }
    
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Code);
}
