/*
 * Holds a named set of applications and finds the one whose shard serves a given API host.
 */
using System;
using System.Collections.Immutable;
using System.Data;
using System.Linq;

namespace UniversalMigrator.Connectivity.Vimeo;

/// <summary>
/// Stores information about my Vimeo App. Needed for authorization
/// </summary>
public record GlobalApplication : DisplayRecord
{
    public string Name { get; init; } = "";

    public ImmutableArray<Application> Applications { get; init; } = ImmutableArray<Application>.Empty;
    
    public Application? ForShard(Shard? Shard)
        => ForShard(Shard?.ApiHost);

    /// <summary>
    /// Returns the first application whose shard ApiHost text equals HostName, and null when
    /// nothing matches or the host is null.
    /// </summary>
    public Application? ForShard(string? HostName)
        => Applications.Where(x => x.Shard.ApiHost.AsText().Equals(HostName)).FirstOrDefault();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Name);
}
