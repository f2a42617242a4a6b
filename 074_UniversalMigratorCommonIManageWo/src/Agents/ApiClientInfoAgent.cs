using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Agents;

/// <summary>
/// Resolves the current user of each signed-in client; a client whose user cannot be read gives no
/// user.
/// </summary>
public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
    : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
    {
        UserJson? ret = null;
        try
        {
            ret = await ApiClient.User.GetCurrentUserAsync().DefaultAwait();
        }
        catch (Exception ex)
        {
            ex.Ignore();
        }

        return ret;
    }
}
