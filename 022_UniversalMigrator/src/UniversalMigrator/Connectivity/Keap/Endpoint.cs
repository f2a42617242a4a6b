/*
 * Base for each Keap resource endpoint. It joins the client's shard API host with a path fragment,
 * sends a GET from the client's bearer builder through its retrying sender, reads the body as a
 * string and deserializes it with the shared serializer. The list and response helpers build on
 * that GET and replace a JSON null body with an empty value.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Keap;

public class Endpoint : DisplayClass
{
	public required ApiClient ApiClient { protected get; init; }

	protected string AbsoluteUri(string Fragment)
	{
		// The fragment must start with "/", because it is appended straight after the host name.
		return $"https://{ApiClient.Shard.ApiHostName}{Fragment}";
	}

	protected Task<TJson> GetJsonAsync<TJson>(string Fragment, CancellationToken token = default)
	{
		IHttpRequestMessageBuilder Message = ApiClient.Builder
			.HttpGet()
			.Uri(AbsoluteUri(Fragment));

		return GetJsonAsync<TJson>(Message, token);
	}

	protected async Task<TJson> GetJsonAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken token = default)
	{
		HttpResponseMessage Response = await ApiClient.Sender.SendAsync(Message, token);

		string ResponseString = await Response.Content.ReadAsStringAsync(token);
		return ConfiguredJsonSerializers.Default.Deserialize<TJson>(ResponseString);
	}

	protected async Task<ResponseJson> GetResponseAsync(string Fragment, CancellationToken Token = default)
	{
		// A JSON null body gives a new ResponseJson instead of null.
		return await GetJsonAsync<ResponseJson>(Fragment, Token) ?? new ResponseJson();
	}

	protected async Task<ImmutableArray<TJson>> GetListAsync<TJson>(string Fragment, CancellationToken Token = default)
	{
		// Reads as a nullable array so that a null body becomes Empty, not a default
		// ImmutableArray whose members throw.
		return (await GetJsonAsync<ImmutableArray<TJson>?>(Fragment, Token)) ?? ImmutableArray<TJson>.Empty;
	}

	protected async Task<ImmutableArray<TJson>> GetResponseListAsync<TJson>(string Fragment, CancellationToken Token = default)
	{
		// For calls whose items come wrapped in a response object, not a bare array, it converts
		// them through ResponseJson.
		return (await GetResponseAsync(Fragment, Token)).ToImmutableArray<TJson>();
	}
}
