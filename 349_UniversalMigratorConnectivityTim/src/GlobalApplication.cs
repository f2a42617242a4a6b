/*
 * Groups the per-shard registrations of one named application and finds the registration for a
 * given shard by matching host names.
 */
using System;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.TimeSolv;

public record GlobalApplication : DisplayRecord

{
    public required String                   Name {get;init;}

    public required ImmutableArray<Application> Applications {get;init;}

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);

    /// <summary>
    /// A null shard passes a null host name on.
    /// </summary>
    public Application? ForShard(Shard? Shard) =>
        ForShard(Shard?.HostName);

    /// <summary>
    /// Returns the first registration whose shard host name, as text, equals the given one, or null
    /// when none matches.
    /// </summary>
    public Application? ForShard(String? HostName) =>
        Applications.Where(
            x => x.Shard.HostName.AsText().Equals(HostName)).FirstOrDefault();
}
