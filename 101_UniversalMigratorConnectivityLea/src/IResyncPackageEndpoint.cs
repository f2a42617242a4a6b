/*
 * Fetches the cached resync content package with no arguments; may return null.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IResyncPackageEndpoint : IApiEndpoint
{
    Task<ContentPackage?> GetCachedAsync();
}
