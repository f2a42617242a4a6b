using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents;

internal static class GlobalApplications
{
	/// <summary>
	/// The connected apps registered for this system (their keys, secrets, shards and redirect
	/// addresses) are not in this repository, so none is listed: a sign-in finds no application and
	/// gives no client.
	/// </summary>
	public static GlobalApplication UniversalMigrator { get; } = new GlobalApplication { Name = nameof(UniversalMigrator) };
}
