/*
 * Reads every group from the platform settings with an authenticated JSON GET and returns the list
 * unwrapped from its item-list response envelope.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.DocuWare
{
    public class GroupEndpoint
        : Endpoint<GroupJson>,
            IGetAllEndpoint<GroupJson>
    {
        public async Task<ImmutableArray<GroupJson>?> GetAllAsync(
            CancellationToken Token = default
        )
        {
            // The path is resolved against the shard's web host, so the request goes to the shard
            // this client is bound to.
            var Uri = this.ApiClient.Shard.WebHost.AbsoluteUri("/DocuWare/Platform/Settings/Groups");
            return (
                await this.AcceptJsonAsync<ItemListResponseJson<GroupJson>>(
                        this.ApiClient.DefaultSender,
                        this.ApiClient.AuthenticatedBuilder.HttpGet().Uri(Uri).AcceptJson(),
                        Token
                    )
                    .DefaultAwait()
            )?.Item;
        }
    }
}
