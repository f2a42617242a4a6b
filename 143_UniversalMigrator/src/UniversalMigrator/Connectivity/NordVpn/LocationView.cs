namespace UniversalMigrator.Connectivity.NordVpn;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Represents a view of a <see cref="LocationJson"/> object and associated values.
/// </summary>
public record LocationView : ViewBase
{
    /// <summary>
    /// View over the parent <see cref="LocationJson"/>'s <see cref="LocationJson.Country"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="LocationJson.Country"/> for more information.
    /// </remarks>
    public required CountryView Country { get; init; }
    
    /// <summary>
    /// View over the parent <see cref="LocationJson"/>'s <see cref="LocationJson.City"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="LocationJson.City"/> for more information.
    /// </remarks>
    public required CityView City { get; init; }
}
