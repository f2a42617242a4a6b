/*
 * Lists the server's vaults, either all of them or only the online ones; both public methods share
 * one internal call that picks the route and turns a null body into an empty array.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.MFiles
{
	public class VaultEndpoint : Endpoint
	{
		public Task<ImmutableArray<VaultJson>> ListAsync(CancellationToken Token = default)
			=> ListInternalAsync(OnlineOnly: false, Token);


		public Task<ImmutableArray<VaultJson>> ListOnlineAsync(CancellationToken Token = default)
			=> ListInternalAsync(OnlineOnly: true, Token);



		protected async Task<ImmutableArray<VaultJson>> ListInternalAsync(bool OnlineOnly, CancellationToken Token)
		{
			// OnlineOnly true selects the "/server/vaults/online" route, and false selects the
			// plain "/server/vaults" route.
			var url	= OnlineOnly
					? Shard.AbsoluteUri("/server/vaults/online")
					: Shard.AbsoluteUri("/server/vaults");
			var response	= await GetJsonAsync<ImmutableArray<VaultJson>?>(url, Token).DefaultAwait();

			return response ?? ImmutableArray<VaultJson>.Empty;
		}
	}
}
