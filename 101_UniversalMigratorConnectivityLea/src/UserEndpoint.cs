/*
 * Fetches the current user's info by building the login URL for "UserInfo" and reading the JSON
 * response as UserInfo.
 */
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.UserInfo;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class UserEndpoint : Endpoint, IUserEndpoint
{
	public async Task<UserInfo> GetCurrentUserAsync(CancellationToken Token = default(CancellationToken))
	{
		string url = LoginUri("UserInfo");
		return await GetJsonAsync<UserInfo>(url, Token).DefaultAwait();
	}
}
