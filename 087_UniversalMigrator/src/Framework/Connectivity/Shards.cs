namespace Framework.Connectivity;

/// <summary>
/// The name the application is registered under on every shard.
/// </summary>
internal static class Shards
{
	public const string NewName = "Universal Migrator";
}
