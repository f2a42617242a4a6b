/*
 * Fetches the full list of matter types with one authenticated GET to the shard's API host.
 * GetAllAsync wraps GetAllResponseAsync and unwraps the list response to its data array, which may
 * be null.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

public partial class MatterTypeEndpoint : Endpoint<MatterTypeJson>, IGetAllEndpoint<MatterTypeJson>
{
	public Task<ImmutableArray<MatterTypeJson>?> GetAllAsync(CancellationToken Token)
	{
		return GetAllResponseAsync(Token)
			.AsDataAsync();
	}
	
	public async Task<ListResponseJson<MatterTypeJson>> GetAllResponseAsync(CancellationToken Token)
	{
		string
			URL = ApiClient.Shard.ApiHost.AbsoluteUri("matter-type");

		IHttpRequestMessageBuilder
			Request = ApiClient.AuthenticatedBuilder
				.HttpGet()
				.Uri(URL);

		return await AcceptListResponseAsync<MatterTypeJson>(
			Sender: ApiClient.DefaultSender,
			Request: Request,
			Token: Token).DefaultAwait();
	}

}
