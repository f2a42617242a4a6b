using System.Collections.Immutable;
using System.Linq;

namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// One application registered once per shard under a single name, so a sign-in can target any shard.
/// </summary>
public record GlobalApplication : DisplayRecord
{
    public required string Name { get; init; }

    public required ImmutableArray<Application> Applications { get; init; }

    /// <summary>
    /// The first application whose shard signs in through the same accounts host; a null or unknown
    /// shard gives null.
    /// </summary>
    public Application? ForShard(Shard? Shard) => Applications.Where(x => x.Shard.Host_Accounts.AsText().Equals(Shard?.Host_Accounts)).FirstOrDefault();

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
