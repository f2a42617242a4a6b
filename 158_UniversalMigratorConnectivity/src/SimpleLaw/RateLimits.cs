/*
 * Supplies a fixed limit of eight concurrent requests per endpoint.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public static class RateLimits
    {
        public static int ConcurrentRequestsPerEndpoint() => 8;
    }
}
