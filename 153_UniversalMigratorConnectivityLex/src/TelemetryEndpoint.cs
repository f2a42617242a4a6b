/*
 * Posts a CreateTelemetryRequest as a JSON body to the telemetry path using the authenticated
 * builder. CreateResponseAsync returns the whole item response, and CreateAsync unwraps it to the
 * TelemetryJson data.
 */
namespace UniversalMigrator.Connectivity.LexWorkplace;

using System.Net.Http;
using System.Text.Json;

public partial class TelemetryEndpoint : Endpoint<TelemetryJson>
{
	public Task<TelemetryJson> CreateAsync(CreateTelemetryRequest Input, CancellationToken Token = default)
	{
		return CreateResponseAsync(Input, Token)
			.AsDataAsync();
	}
	
	public async Task<ItemResponseJson<TelemetryJson>> CreateResponseAsync(CreateTelemetryRequest Input, CancellationToken Token = default)
	{
		string
			URL = ApiClient.Shard.ApiHost.AbsoluteUri("telemetry");

		IHttpRequestMessageBuilder
			Request = ApiClient.AuthenticatedBuilder
				.HttpPost()
				.Uri(URL)
				.JsonContent(Input);

		return await AcceptItemResponseAsync<TelemetryJson>(
			Sender: ApiClient.DefaultSender,
			Request: Request,
			Token: Token).DefaultAwait();
	}

}
