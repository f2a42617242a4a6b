namespace UniversalMigrator.Connectivity.Box;

/// <summary>
/// The hosts of one Box deployment: the API (and token endpoint), the web app that shows items, and
/// the account host that signs users in.
/// </summary>
public record Shard : DisplayRecord
{
	public required string Name { get; init; }

	public required ShardHost ApiHost { get; init; }

	public required ShardHost AppHost { get; init; }

	public required ShardHost AuthHost { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(ApiHost.HostName);
}

public static class ShardExtensions
{
	/// <summary>
	/// The page where a user grants an application access.
	/// </summary>
	public static string AuthorizationUri(this Shard This) => This.AuthHost.AbsoluteUri("api/oauth2/authorize");
}

public static class Shards
{
	public static Shard Production { get; } = new()
	{
		Name = "Production (Box)",
		ApiHost = ShardHosts.CreateHttps("api.box.com"),
		AppHost = ShardHosts.CreateHttps("app.box.com"),
		AuthHost = ShardHosts.CreateHttps("account.box.com"),
	};
}
