/*
 * A named application holding one configuration per shard, found by matching the shard's API host
 * name.
 */
namespace UniversalMigrator.Connectivity.Google;

using System.Collections.Immutable;

public record GlobalApplication
: DisplayRecord
{
	public required string Name { get; init; }

	public required ImmutableArray<Application> Applications { get; init; }

	/// <summary>
	/// Delegates by host name, passing null along when the shard or its API host is null.
	/// </summary>
	public Application ForShard(Shard Shard)
	{
		return this.ForShard(Shard?.ApiHost?.HostName);
	}

	/// <summary>
	/// Returns the first application whose API host name equals HostName, or the default when none
	/// match.
	/// </summary>
	public Application ForShard(string HostName)
	{
		return this.Applications
			.Where(x => x.Shard.ApiHost.HostName.AsText()
				.Equals(HostName))
			.FirstOrDefault();
	}

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Name);
	}
}
