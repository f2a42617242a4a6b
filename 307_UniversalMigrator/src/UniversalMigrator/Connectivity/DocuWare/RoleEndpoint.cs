/*
 * Reads every role from the platform settings with an authenticated JSON GET and returns the roles
 * taken from the item-list response.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public class RoleEndpoint
        : Endpoint<RoleJson>,
            IGetAllEndpoint<RoleJson>
    {
        public async Task<ImmutableArray<RoleJson>?> GetAllAsync(
            CancellationToken Token = default
        )
        {
            var Uri = this.ApiClient.Shard.WebHost.AbsoluteUri("/DocuWare/Platform/Settings/Roles");
            // The null-conditional yields null when no response object comes back, rather than an
            // empty array, so callers can tell no answer from no roles.
            return (
                await this.AcceptJsonAsync<ItemListResponseJson<RoleJson>>(
                        this.ApiClient.DefaultSender,
                        this.ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri).AcceptJson(),
                        Token
                    )
                    .DefaultAwait()
            )?.Item;
        }
    }
}
