using System;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.LandeDex;

/// <summary>
/// Describes a registered client application: its credentials, scopes, redirect URI and the shard
/// it belongs to.
/// </summary>
public record ApiClientApplication : DisplayRecord
{
    /// <summary>
    /// Gets the application Name.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// Gets the Key.
    /// </summary>
    public required string Key { get; init; }

    /// <summary>
    /// Gets the Secret.
    /// </summary>
    public required string Secret { get; init; }

    /// <summary>
    /// Gets the Scopes.
    /// </summary>
    public required ImmutableArray<String> Scopes { get; init; }

    /// <summary>
    /// Gets the RedirectUri.
    /// </summary>
    public required string RedirectUri { get; init; }

    /// <summary>
    /// Gets the Shard.
    /// </summary>
    public required Shard Shard { get; init; }

    /// <summary>
    /// Only Name is added to the debugger display, so Key and Secret are left out of it.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
