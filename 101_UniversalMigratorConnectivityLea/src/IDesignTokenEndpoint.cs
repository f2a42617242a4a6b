/*
 * Declares getting a token string, and sending content to a URL for a temporary file that may be
 * null.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IDesignTokenEndpoint : IApiEndpoint
{
    Task<String> GetTokenAsync(
        CancellationToken Token = default
    );

    Task<TemporaryFile?> GetRegionContentAsync(
        string Url,
        object Content,
        CancellationToken Token = default
    );
}
