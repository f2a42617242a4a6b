/*
 * The production shard; API and token requests share one host, while auth uses another.
 */
namespace UniversalMigrator.Connectivity.Google;

public static class Shards
{
	public static Shard Production { get; }
	= new()
	{
		Name = "Production",
		ApiHost = ShardHosts.CreateHttps("googleapis.com"),
		AuthHost = ShardHosts.CreateHttps("google.com"),
		TokenHost = ShardHosts.CreateHttps("googleapis.com")
	};
}
