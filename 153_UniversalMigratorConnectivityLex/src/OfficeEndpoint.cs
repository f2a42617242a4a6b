/*
 * Fetches every office with one authenticated GET to the shard's API host. GetAllAsync unwraps the
 * list response from GetAllResponseAsync into its possibly null data array.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

using System.Collections.Immutable;
using System.Net.Http;
using System.Text.Json;

public partial class OfficeEndpoint : Endpoint<OfficeJson>, IGetAllEndpoint<OfficeJson>
{
	public Task<ImmutableArray<OfficeJson>?> GetAllAsync(CancellationToken Token)
	{
		return GetAllResponseAsync(Token)
			.AsDataAsync();
	}
	
	public async Task<ListResponseJson<OfficeJson>> GetAllResponseAsync(CancellationToken Token)
	{
		string
			URL = ApiClient.Shard.ApiHost.AbsoluteUri("office?includeArchived=true");

		IHttpRequestMessageBuilder
			Request = ApiClient.AuthenticatedBuilder
				.HttpGet()
				.Uri(URL);

		return await AcceptListResponseAsync<OfficeJson>(
			Sender: ApiClient.DefaultSender,
			Request: Request,
			Token: Token).DefaultAwait();
	}

}
