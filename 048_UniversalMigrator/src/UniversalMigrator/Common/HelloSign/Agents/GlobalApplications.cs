using UniversalMigrator.Connectivity.HelloSign;

namespace UniversalMigrator.Common.HelloSign.Agents;

internal static class GlobalApplications
{
	/// <summary>
	/// The applications registered with the service (their keys, secrets and redirect addresses) are
	/// not in this repository, so none is listed: a browser sign-in finds no application for its
	/// shard and gives no client.
	/// </summary>
	public static GlobalApplication UniversalMigrator { get; } = new() { Name = nameof(UniversalMigrator), Applications = [] };
}
