/*
 * Fixed cap of eight concurrent requests for each endpoint.
 */
namespace UniversalMigrator.Connectivity.Google;

public static class RateLimits
{
	public static int ConcurrentRequestsPerEndpoint()
	{
		return 8;
	}
}
