using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LexWorkplace.Requests;

namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// Reads the whole matter tag list in one request, as the contact tag list is read.
/// </summary>
public class MatterTagEndpoint : Endpoint<MatterTagJson>, IGetAllEndpoint<MatterTagJson>
{
	public Task<ImmutableArray<MatterTagJson>?> GetAllAsync(CancellationToken Token) => GetAllResponseAsync(Token).AsDataAsync();

	public async Task<ListResponseJson<MatterTagJson>> GetAllResponseAsync(CancellationToken Token)
	{
		var Request = ApiClient.AuthenticatedBuilder.HttpGet().Uri(ApiClient.Shard.ApiHost.AbsoluteUri(ApiPaths.MatterTagListPath));
		return await AcceptListResponseAsync<MatterTagJson>(ApiClient.DefaultSender, Request, Token).DefaultAwait();
	}
}
