using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.MailChimp;

/// <summary>
/// The registered apps of one product, one per shard.
/// </summary>
public record GlobalApplication : DisplayRecord
{
    public required string Name { get; init; }
    public required ImmutableArray<Application> Applications { get; init; }

    /// <summary>
    /// The first app whose shard signs in on the same host; null for a null or unknown shard.
    /// </summary>
    public Application? ForShard(Shard? Shard) => Applications.FirstOrDefault(x => x.Shard.AuthHost == Shard?.AuthHost);

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
    }
}
