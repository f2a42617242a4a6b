/*
 * Immutable record holding an application's shard, name, key, secret and redirect URI, all
 * required when it is created.
 */
using System;

namespace UniversalMigrator.Connectivity.SimpleLaw;

public record Application : DisplayRecord
{
    public required Shard Shard { get; init; }

    public required string Name { get; init; }

    public required string Key { get; init; }

    public required string Secret { get; init; }

    public required string RedirectUri { get; init; }

    /// <summary>
    /// The debugger display combines shard host, key, name and redirect URI, and leaves the secret
    /// out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
        .Type.Add(Shard.HostName)
        .Id.Add(Key)
        .Data.Add(Name)
        .Postfix.Add(RedirectUri);
}
