namespace UniversalMigrator.Connectivity.VFairs;

/// <summary>
/// Where one region of the service answers; endpoints join their paths onto the host name.
/// </summary>
public record Shard : DisplayRecord
{
	public required string Name { get; init; }

	public required string HostName { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(HostName);
}

public static class Shards
{
	/// <summary>
	/// The only shard the callers use.
	/// </summary>
	public static Shard NA { get; } = new()
	{
		Name = nameof(NA),
		HostName = "api.vfairs.com",
	};
}
