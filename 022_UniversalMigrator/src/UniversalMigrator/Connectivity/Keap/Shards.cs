namespace UniversalMigrator.Connectivity.Keap;

public static class Shards
{
	/// <summary>
	/// No hosts: an application that is not configured yet.
	/// </summary>
	public static Shard None { get; } = new();
}
