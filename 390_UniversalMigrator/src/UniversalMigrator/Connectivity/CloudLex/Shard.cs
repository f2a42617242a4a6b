using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// The hosts of one instance of the service: the two API nodes (the sign-in and the matter edit
/// reads go to the first, the lists and details to the second) and the web application.
/// </summary>
public record Shard : DisplayRecord
{
	public required string Name { get; init; }

	public required ShardHost ApiHost1 { get; init; }

	public required ShardHost ApiHost2 { get; init; }

	public required ShardHost AppHost1 { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(ApiHost1.HostName);
}

public static class Shards
{
	/// <summary>
	/// The instance that a sign-in goes to when the options name none.
	/// </summary>
	public static Shard Default { get; } = new()
	{
		Name = ShardNames.Default,
		ApiHost1 = ShardHosts.CreateHttps(ShardNames.ApiHost1),
		ApiHost2 = ShardHosts.CreateHttps(ShardNames.ApiHost2),
		AppHost1 = ShardHosts.CreateHttps(ShardNames.AppHost1),
	};
}
