global using static UniversalMigrator.Connectivity.Calendly.Shards;

using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Calendly;


public record Shard() : DisplayRecord
{
    /// <summary>
    /// Copy constructor used by record with-expressions; SetsRequiredMembers lets it skip the
    /// required initializers because both members are copied here.
    /// </summary>
    [SetsRequiredMembers]
    protected Shard( Shard original ) : base(original)
    {
        Name = original.Name;
        HostName = original.HostName;
    }

    public required string Name { get; init; }

    public required string HostName { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

public static class Shards
{
    /// <summary>
    /// Only shard defined here, built once when Shards is first used.
    /// </summary>
    public static Shard Default { get; }
        = new()
        {
            Name = "Default",
            HostName = "calendly.com",
        };

    /// <summary>
    /// The query parameter that carries the page number (pages count from 1).
    /// </summary>
    public static string PageParameterName { get; } = "page";

    /// <summary>
    /// The path of the scheduled events list, relative to the shard's host.
    /// </summary>
    public static string EventUri { get; } = "scheduled_events";

    /// <summary>
    /// The path of the user groups list, relative to the shard's host.
    /// </summary>
    public static string UserCategoryUri { get; } = "groups";

    static Shards()
    {
    }
}
