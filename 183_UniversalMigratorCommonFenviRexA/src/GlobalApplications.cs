using System.Collections.Immutable;
using CYNOVIA.FenviRex;

namespace UniversalMigrator.Common.FenviRex.Agents;

internal static class GlobalApplications
{
	/// <summary>
	/// The applications registered with FenviRex (their keys, secrets, shards and redirect
	/// addresses) are not in this repository, so none is listed: a sign-in finds no application and
	/// gives no client.
	/// </summary>
	public static ImmutableArray<Application> UniversalMigrator { get; } = [];

	/// <summary>
	/// The applications registered on <paramref name="Shard"/>, in listed order.
	/// </summary>
	public static ImmutableArray<Application> ForShard(Shard Shard) => UniversalMigrator.Where(x => x.Shard == Shard).ToImmutableArray();
}
