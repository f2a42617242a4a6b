/*
 * Groups per-shard applications under one name and finds the application whose shard host name
 * matches a given shard or host name.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record GlobalApplication : DisplayRecord
{
    public string Name { get; init; } = default!;
    public ImmutableArray<Application> Applications { get; init; } = default;
    public Application? ForShard(Shard Shard) => ForShard(Shard?.HostName);
    /// <summary>
    /// The first match wins; if none matches, the result is null.
    /// </summary>
    public Application? ForShard(string HostName) => Applications.Where(x => x.Shard.HostName.AsText().Equals(HostName)).FirstOrDefault();
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
