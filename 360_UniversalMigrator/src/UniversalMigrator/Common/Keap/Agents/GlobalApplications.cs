using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Connectivity.Keap;

namespace UniversalMigrator.Common.Keap.Agents;

internal static class GlobalApplications
{
	/// <summary>
	/// The applications registered with Keap (their keys, secrets, shards and redirect addresses)
	/// are not in this repository, so none is listed: a browser sign-in finds no application and
	/// gives no client.
	/// </summary>
	public static ImmutableArray<Application> UniversalMigrator { get; } = [];

	/// <summary>
	/// The applications registered on <paramref name="Shard"/>, in listed order.
	/// </summary>
	public static ImmutableArray<Application> ForShard(Shard Shard) => UniversalMigrator.Where(x => x.Shard == Shard).ToImmutableArray();
}
