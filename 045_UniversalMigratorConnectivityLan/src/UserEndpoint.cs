/*
 * Fetches the current user's profile. The URI is built from UploadUserPath on the shard's
 * authentication host, not its runtime host, and the request is an authenticated GET sent through
 * the default sender. The JSON reply is read as UserJson and may be null.
 */
using System.Threading;
using System.Threading.Tasks;

using static UniversalMigrator.Connectivity.LandeDex.Euc;

using System.Net.Http;
namespace UniversalMigrator.Connectivity.LandeDex;

public class UserEndpoint:Endpoint
{
    public Task<UserJson?> GetCurrentUserAsync(CancellationToken Token = default)
    {
        var Uri = ApiClient.Shard.AuthHost.AbsoluteUri(UploadUserPath);
        var Builder = ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri);

        return AcceptJsonAsync<UserJson>(ApiClient.DefaultSender, Builder, Token);
    }
}
