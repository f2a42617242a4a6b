/*
 * Names one deployment of the service and holds its separate API, auth and token hosts; debugger
 * text shows the name.
 */
namespace UniversalMigrator.Connectivity.Google;

using System.Collections.Immutable;

public record Shard
: DisplayRecord
{
	public required string Name { get; init; }

	public required ShardHost ApiHost { get; init; }

	public required ShardHost AuthHost { get; init; }

	public required ShardHost TokenHost { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Name);
	}
}
