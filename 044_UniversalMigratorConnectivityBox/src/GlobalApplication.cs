namespace UniversalMigrator.Connectivity.Box;

/// <summary>
/// One product's registered applications, one for each shard.
/// </summary>
public record GlobalApplication : DisplayRecord
{
	public required string Name { get; init; }

	public required ImmutableArray<Application> Applications { get; init; }

	/// <summary>
	/// The first application on the given shard, or null for none.
	/// </summary>
	public Application? ForShard(Shard? Shard) => Applications.FirstOrDefault(x => x.Shard == Shard);

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}
