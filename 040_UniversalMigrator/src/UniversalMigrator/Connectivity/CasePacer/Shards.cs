/*
 * Holds the known shard definitions; NA is built once and shared, with its four hosts created as
 * HTTPS addresses.
 */
namespace UniversalMigrator.Connectivity.CasePacer;

public static class Shards
{
	public static Shard NA { get; } = new() {
		Name = "na",
		RootHost = ShardHosts.CreateHttps("casepacer.com"),
		WebHost = ShardHosts.CreateHttps("www.case-pacer.com"),
		ApiHost = ShardHosts.CreateHttps("api.casepacer.com/api"),
		V1Host = ShardHosts.CreateHttps("api4.case-pacer.com/api/v1")
	};
}
