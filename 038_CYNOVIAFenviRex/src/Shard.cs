using System.Collections.Immutable;
using System.Runtime.InteropServices;

namespace CYNOVIA.FenviRex;

/// <summary>
/// Represents a shard on which instances of FenviRex are stored.
/// </summary>
public record Shard() : DisplayRecord
{
    /// <summary>
    /// Hostname of this shard.
    /// </summary>
    public string HostName { get; init => field = value; } = "";

    /// <summary>
    /// Adds the host name to the debugger display text, so shards with the same record shape can be
    /// told apart.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.HostName);
    }

    /// <summary>
    /// API endpoint for accessing OAuth authorization page.
    /// </summary>
    public string OAuthAuthorizationUri => $"https://{HostName}/api/oauth/authorize";
}

/// <summary>
/// Represents the shards in FenviRex. Contains a collection of hostnames for each shard
/// and factory properties for creating <see cref="Shard"/> instances.
/// </summary>
public static class Shards
{
    /// <summary>
    /// The shards are built once in the static constructor, so every caller shares the same
    /// instances and records compare equal to these properties.
    /// </summary>
    static Shards()
    {
        // None has a blank host name, so its authorization link has no host and ForApplication may
        // treat it as unusable.
        None = new Shard { HostName = "" };
        Production = new Shard { HostName = "go.fenvirex.com" };
        Staging = new Shard { HostName = "go.fenvirexstaging.com" };

        // Only Production and Staging are listed, so code that walks All never meets None.
        All = ImmutableCollectionsMarshal.AsImmutableArray(new[] { Production, Staging });
    }

    /// <summary>
    /// Production instances of FenviRex.
    /// </summary>
    public static Shard Production { get; }

    /// <summary>
    /// Staging instances of FenviRex.
    /// </summary>
    public static Shard Staging { get; }

    /// <summary>
    /// Represents an unspecified shard.
    /// </summary>
    public static Shard None { get; }

    /// <summary>
    /// Enumerates all known shards.
    /// </summary>
    public static ImmutableArray<Shard> All { get; }
}
