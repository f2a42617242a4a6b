/*
 * Fetches trust office data, filtered separately by deleted pay types and deleted accounts.
 */
namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface ITrustOfficeEndpoint
{
    Task<TrustOfficeJson> GetAsync(
        bool PayType_IsDeleted,
        bool Account_IsDeleted,
        CancellationToken Token = default
    );
}
