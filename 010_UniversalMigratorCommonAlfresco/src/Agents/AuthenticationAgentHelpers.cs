/*
 * Builds an API client signed in as the given user on the given shard by passing the credentials
 * and cancellation token to ApiClient.FromUserAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Alfresco;
using Framework;

namespace UniversalMigrator.Common.Alfresco.Agents;

static class AuthenticationAgentHelpers
{
    public static async Task<ApiClient> UserAuthenticationAsync(ILogger Logger, Shard Shard, string Username, string Password, CancellationToken Token = default)
    {
        return await ApiClient.FromUserAsync(Shard, Username, Password, Token).DefaultAwait();
    }
}
