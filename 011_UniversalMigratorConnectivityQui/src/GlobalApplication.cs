/*
 * Holds a named set of applications; ApplicationForShard returns the first one bound to the given
 * shard, or null.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;
using Serilog;
namespace UniversalMigrator.Connectivity.Quickbooks;

public record GlobalApplication : DisplayRecord
{
	public required string Name { get; init; }
	public required ImmutableArray<Application> Applications { get; init; }
}

public static class GlobalApplicationExtensions
{
	public static Application? ApplicationForShard(this GlobalApplication This, Shard Shard) =>
		This.Applications.Where(x => x.Shard == Shard).FirstOrDefault();
}
