/*
 * Declares fetching information about the current user as a UserInfo.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IUserEndpoint : IApiEndpoint
{
    Task<UserInfo> GetCurrentUserAsync(
        CancellationToken Token = default
    );
}
