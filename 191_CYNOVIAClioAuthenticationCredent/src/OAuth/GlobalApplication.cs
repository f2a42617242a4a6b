using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Authentication.OAuth;

/// <summary>
/// One application name registered on several shards, one client each.
/// </summary>
public record GlobalApplication : DisplayRecord
{
    public string? Name { get; init; }

    public ImmutableArray<Application> Applications { get; init; } = [];

    /// <summary>
    /// The first client on the shard's host, or null.
    /// </summary>
    public Application? ForShard(Shard? Shard) => Applications.FirstOrDefault(x => x.Shard?.HostName is { } HostName && HostName == Shard?.HostName);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
