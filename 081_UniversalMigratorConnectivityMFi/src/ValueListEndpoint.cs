/*
 * Fetches one vault's value lists with a GET and returns an empty array rather than null.
 */
using System.Collections.Immutable;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.MFiles
{
	public class ValueListEndpoint : Endpoint
	{
		public async Task<ImmutableArray<ValueListJson>> ListAsync(string VaultId, CancellationToken Token = default)
		{
			var url	= Shard.AbsoluteUri("/structure/valuelists");
			var builder	= Builder.HttpGet().Uri(url).WithVault(VaultId);

			// The result is read as nullable so that an absent body can be caught and replaced.
			var response	= await AcceptJsonAsync<ImmutableArray<ValueListJson>?>(builder, Token).DefaultAwait();
			return response ?? ImmutableArray<ValueListJson>.Empty;
		}
	}
}
