namespace UniversalMigrator.Connectivity.NordVpn;

using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

/// <summary>
/// Represents a view over a <see cref="ServerJson"/> object.
/// </summary>
public record ServerView : ViewBase
{
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Name"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Name"/> for more information.
    /// </remarks>
    public required string Name { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Station"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Station"/> for more information.
    /// </remarks>
    public required string Station { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.IpV6_Station"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.IpV6_Station"/> for more information.
    /// </remarks>
    public required string IpV6_Station { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Hostname"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Hostname"/> for more information.
    /// </remarks>
    public required string Hostname { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Status"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Status"/> for more information.
    /// </remarks>
    public required ConnectivityStatus Status { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Load"/> value.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Load"/> for more information.
    /// </remarks>
    public required long Load { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Locations"/> values.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Locations"/> for more information.
    /// </remarks>
    public required FrozenDictionary<long, LocationView> Locations { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Services"/> values.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Services"/> for more information.
    /// </remarks>
    public required FrozenDictionary<long, ServiceView> Services { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Groups"/> values.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Groups"/> for more information.
    /// </remarks>
    public required FrozenDictionary<long, GroupView> Groups { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Technologies"/> values.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Technologies"/> for more information.
    /// </remarks>
    public required FrozenDictionary<long, ServerViewTechnology> Technologies { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Specifications"/> values.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Specifications"/> for more information.
    /// </remarks>
    public required ILookup<string, string> Specifications { get; init; }
    
    /// <summary>
    /// View of the parent <see cref="ServerJson"/>'s <see cref="ServerJson.Ips"/> values.
    /// </summary>
    /// <remarks>
    /// See documentation for <see cref="ServerJson.Ips"/> for more information.
    /// </remarks>
    public required ImmutableArray<ServerJsonIp> Ips { get; init; }
    
    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) 
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name)
                                          .Status
                                          .Add(this.Status).Postfix.AddExpression(this.Load, "File is currently unavailable on the source connectivity service. It could return online later.");
}
