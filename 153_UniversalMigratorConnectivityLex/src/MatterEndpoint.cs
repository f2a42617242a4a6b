using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LexWorkplace.Requests;

namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// Reads the whole matter list in one request, as the contact list is read.
/// </summary>
public class MatterEndpoint : Endpoint<MatterJson>, IGetAllEndpoint<MatterJson>
{
	public Task<ImmutableArray<MatterJson>?> GetAllAsync(CancellationToken Token) => GetAllResponseAsync(Token).AsDataAsync();

	public async Task<ListResponseJson<MatterJson>> GetAllResponseAsync(CancellationToken Token)
	{
		var Request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(ApiClient.Shard.ApiHost.AbsoluteUri(ApiPaths.MatterListPath));
		return await AcceptListResponseAsync<MatterJson>(ApiClient.DefaultSender, Request, Token).DefaultAwait();
	}
}
