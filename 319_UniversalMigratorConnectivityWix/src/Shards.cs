/*
 * A shard pairs a name with a host name, and its installer address is built from the host name
 * alone. Two preset shards are shared as static instances.
 */
namespace UniversalMigrator.Connectivity.Wix;

public record Shard : DisplayRecord
{
	public string Name { get; init; } = string.Empty;
	public string HostName { get; init; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(HostName);
}

public static class ShardExtensions
{
	public static string InstallerUri(this Shard This) => $@"https://{This.HostName}";
}

public static class Shards
{
	public static Shard None { get; } = new() { Name = "None" };
	public static Shard Default { get; } = new() { Name = "(System Account Default)", HostName = @"wix.com" };
}
