using UniversalMigrator.Agents;
using UniversalMigrator.Common.Wix.Agents;
using UniversalMigrator.Connectivity.Wix;

namespace UniversalMigrator.Extract.Wix.Agents;

/// <summary>
/// Resolves the user behind each signed-in client, for the caches that read through the default
/// client.
/// </summary>
internal class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
    : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
{
    protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
        => await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();
}
