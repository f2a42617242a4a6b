/*
 * Holds a named set of Application entries and picks the one bound to a given shard's host name.
 */
using System.Collections.Immutable;
namespace UniversalMigrator.Connectivity.SalesForceBase;

public record GlobalApplication : DisplayRecord
{
    public string Name { get; init; } = "";
    public ImmutableArray<Application> Applications { get; init; } = [];

    /// <summary>
    /// A null shard passes a null host name on.
    /// </summary>
    public Application ForShard(Shard Shard)
    {
        return ForShard(Shard?.HostName);
    }

    /// <summary>
    /// Returns the first match in array order, or the default when none matches.
    /// </summary>
    public Application ForShard(string HostName)
    {
        return Applications
            .Where(x => x.Shard.HostName.AsText().Equals(HostName))
            .FirstOrDefault();
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
}
