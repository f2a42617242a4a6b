/*
 * Describes a registered OAuth application: its shard, client key and secret, redirect URI and
 * scopes; ApiClient uses the key and secret when exchanging a code for tokens.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Google;

public record Application : DisplayRecord
{
    public required Shard Shard { get; init; }
    public required string Name { get; init; }
    public required string Key { get; init; }
    public required string Secret { get; init; }
    public required string RedirectUri { get; init; }

    public required ImmutableArray<string> Scopes { get; init; }

    /// <summary>
    /// The debugger view shows the key, name and redirect URI, and leaves Secret out.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(Key)
            .Data.Add(Name)
            .Postfix.Add(RedirectUri)
            ;
    }
}
