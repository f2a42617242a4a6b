namespace UniversalMigrator.Connectivity.NordVpn;

/// <summary>
/// Contains information about shards and is used to create API uri's.
/// </summary>
public static class Shards
{
	/// <summary>
	/// Gets the <see cref="UniversalMigrator.Connectivity.NordVpn.Shard">Shard</see> used for API communication.
	/// </summary>
	public static Shard API { get; } = new Shard
	{
		Name = nameof(API),
		ApiHost = "api.nordvpn.com",
		WebHost = "www.nordvpn.com",
		WebApiHost = "api.webapi.nordvpn.com",
	};
}
