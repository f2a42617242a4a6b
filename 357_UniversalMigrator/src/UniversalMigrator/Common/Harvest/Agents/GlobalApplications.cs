using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Connectivity.Harvest;

namespace UniversalMigrator.Common.Harvest.Agents;

internal static class GlobalApplications
{
	/// <summary>
	/// The applications registered with Harvest (their keys, secrets, shards and redirect
	/// addresses) are not in this repository, so none is listed: a browser sign-in finds no
	/// application and gives no client.
	/// </summary>
	public static ImmutableArray<Application> UniversalMigrator { get; } = [];

	/// <summary>
	/// The applications registered on <paramref name="Shard"/>, in listed order.
	/// </summary>
	public static ImmutableArray<Application> ForShard(Shard Shard) => UniversalMigrator.Where(x => x.Shard == Shard).ToImmutableArray();
}
