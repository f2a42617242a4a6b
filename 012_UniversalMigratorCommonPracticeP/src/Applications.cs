using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther;

/// <summary>
/// The registered applications that sign in to the service; the keys are not in this repository.
/// </summary>
public static class Applications
{
	public static Application UniversalMigrator { get; } = new()
	{
		Shard = Shards.Default,
		Name = "Universal Migrator",
		Key = "" /* Key */,
		Secret = "" /* Secret */,
		RedirectUri = ApplicationRedirectUris.OAuthProxy,
	};
}
