// The text of these tables (the service's sign-in routes, its form and cookie keys, the secret of
// its one-time codes, and the keys, secrets and redirect addresses of the applications registered
// with it) is not in this repository: each member gives its own name (an extension property, whose
// own name nameof cannot reach there, as the same text).

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class JsonConstants
{
	public const string App_Secret = nameof(App_Secret);
	public const string Refresh_Token = nameof(Refresh_Token);
	public const string Password = nameof(Password);
}

public static class ApiClientTokenNames
{
	public const string Cookie_DeviceId = nameof(Cookie_DeviceId);
	public const string Cookie_Auth = nameof(Cookie_Auth);
}

internal static class TotpSecrets
{
	public const string Leap = nameof(Leap);
}

public static class apiv1_authenticate_Constants
{
	public const string Endpoint = nameof(Endpoint);
}

/// <summary>
/// The applications registered with the service, one of each kind on every shard.
/// </summary>
public static class Applications
{
	private static ImmutableArray<Shard> AllShards { get; } = [Shards.AU1, Shards.US1, Shards.CA1, Shards.UK1];

	private static ImmutableArray<Application> Create(string Name)
		=> [.. AllShards.Select(x => new Application { Key = Name, Secret = Name, RedirectUri = Name, Shard = x })];

	private static ImmutableArray<Application> Desktop { get; } = Create(nameof(Desktop));

	public static ImmutableArray<Application> ConflictCheck { get; } = Create(nameof(ConflictCheck));

	public static ImmutableArray<Application> AppSwap { get; } = Create(nameof(AppSwap));

	public static ImmutableArray<Application> Addins { get; } = Create(nameof(Addins));

	/// <summary>
	/// The desktop application on the default shard, which signs users in.
	/// </summary>
	public static Application Desktop_Default { get; } = Desktop.ForShard(Shards.Default)!;

	/// <summary>
	/// The desktop application on the shard that the token's region names, or null when no shard
	/// has that name.
	/// </summary>
	public static Application? FromToken(ApiClientToken Token)
		=> Desktop.FirstOrDefault(x => x.Shard.Name.Equals(Token.Region, StringComparison.InvariantCultureIgnoreCase));
}

public static class ShardRoutes
{
	extension(Shard This)
	{
		/// <summary>
		/// The part of the sign-in page's token request address that the browser sign-in watches.
		/// </summary>
		public string Client_Credentials => "Client_Credentials";

		/// <summary>
		/// The part of the consent page's address that the browser sign-in cuts off.
		/// </summary>
		public string Consent_Endpoint => "Consent_Endpoint";
	}
}
