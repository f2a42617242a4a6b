using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.EBillity;

namespace UniversalMigrator.Common.EBillity.Agents
{
    /// <summary>
    /// Reads the person behind each signed-in client; the export is downloaded through the default
    /// one.
    /// </summary>
    public class ApiClientInfoAgent(IEnumerable<AuthenticationAgentResults<ApiClient>> ApiClientResults)
        : ApiClientInfoAgent<UserJson, ApiClient, ApiClient, ApiClientInfoResults, ApiClientInfoAgentOptions>(ApiClientResults)
    {
        protected override async Task<UserJson?> GetUserAsync(ApiClient ApiClient)
            => await ApiClient.Users.GetCurrentUserAsync().DefaultAwait();
    }

    public record ApiClientInfoResults : ApiClientInfoResults<UserJson, ApiClient>
    {
    }
}
