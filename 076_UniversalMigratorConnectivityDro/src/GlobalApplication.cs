/*
 * A named set of applications, one per shard. ForShard returns the first application whose shard
 * API host text equals the given host name.
 */
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.DropBox;

public record GlobalApplication : DisplayRecord
{
    public required string Name { get; init; }

    public required ImmutableArray<Application> Applications { get; init; }

    public Application? ForShard(Shard? Shard) => ForShard(Shard?.ApiHost);

    /// <summary>
    /// A null host name matches nothing, so null is returned, as it is when no application matches.
    /// </summary>
    public Application? ForShard(string? HostName) => Applications.Where(x => x.Shard.ApiHost.AsText().Equals(HostName)).FirstOrDefault();

    #region IDebuggerDisplayed

    public override DisplayBuilder? GetDebuggerDisplayBuilder(DisplayBuilder? Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

    #endregion IDebuggerDisplayed
}
