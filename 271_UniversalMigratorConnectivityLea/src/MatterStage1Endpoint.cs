/*
 * Fetches first-stage matter stages. The response is a JSON array of wrapper objects, and the
 * method unwraps each one to its Data record.
 */
using System.Collections.Immutable;
using System.Net.Http;
using UniversalMigrator.Connectivity;

namespace UniversalMigrator.Connectivity.LeadDocket;

public class MatterStage1Endpoint : Endpoint<MatterStage1Json>, IGetAllEndpoint<MatterStage1Json>
{
	public async Task<ImmutableArray<MatterStage1Json>?> GetAllAsync(CancellationToken Token = default)
	{
		var Url = ApiClient.Shard.ApiHost.AbsoluteUri(LeadDocketConstants.Url.MatterStage1);
		var Request = ApiClient.AuthenticatedBuilder.HttpGet()
			.Uri(Url);
		var Containers = await AcceptJsonAsync<ImmutableArray<MatterStage1JsonContainer>?>(ApiClient.DefaultSender, Request, Token).DefaultAwait();
		// Entries whose Data is null are dropped. Stage1 is a non-nullable array, so this method
		// returns an array even when the response is null.
		ImmutableArray<MatterStage1Json> Stage1 = Containers.EmptyIfNull().Select(x => x.Data).WhereIsNotNull().ToImmutableArray();

		return Stage1;
	}
}
