/*
 * Fetches the current user and returns its data only when the response reports success. A failed
 * or missing response yields null.
 */
namespace UniversalMigrator.Connectivity.VFairs;

public class UserEndpoint: Endpoint
{
    public async Task<GetCurrentUserJson> GetCurrentUserAsync(CancellationToken Token = default)
    {
        GetCurrentUserJson ret = null;

        var Json = await GetJsonAsync<ResponseJson<GetCurrentUserJson>>(PATH_API_USERS_GETCURRENTUSER, null, Token).DefaultAwait();

        // Comparing with true makes a null response count as a failure.
        if (Json?.Success == true)
        {
            ret = Json?.Data;
        }

        return ret;
    }
}
