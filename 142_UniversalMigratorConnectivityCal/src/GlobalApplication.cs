/*
 * Groups the per-shard Application entries under one name, and picks the entry whose shard API
 * host name matches a given shard or host name.
 */
using System;
using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.Cal;

public record GlobalApplication : DisplayRecord
{
    public required string Name { get; init; }

    public required ImmutableArray<Application> Applications { get; init; }

    public Application ForShard(Shard Shard)
    {
        // Passes null to the host-name overload when Shard or its Api is null.
        return ForShard(Shard?.Api?.HostName);
    }

    public Application ForShard(string HostName)
    {
        // Returns the first entry in array order whose host name text equals HostName, or the
        // default value if none does.
        return Applications.Where(x => x.Shard.Api.HostName.AsText().Equals(HostName)).FirstOrDefault();
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
    }
}
