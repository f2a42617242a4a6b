/*
 * Base for Harvest endpoints: builds absolute URLs from the client's shard hosts and sends GET
 * requests through the client's shared builder and sender, deserializing bodies with the default
 * serializer. The response and list helpers replace a null result with an empty value, so callers
 * get no null.
 */
using System.Collections.Immutable;

using System.Net.Http;
using System.Net.Http.Json;

namespace UniversalMigrator.Connectivity.Harvest;

public class Endpoint : DisplayClass {
	public required ApiClient ApiClient { protected get; init; }

	protected string ApiUri(string? Fragment) => $"https://{ApiClient.Shard.ApiHostName}{Fragment}";
	protected string AuthUri(string? Fragment) => $"https://{ApiClient.Shard.AuthHostName}{Fragment}";

	protected Task<TJson?> GetJsonAsync<TJson>(string AbsoluteUri, CancellationToken token = default) {
		var m = ApiClient.Builder.HttpGet().Uri(AbsoluteUri);
		return GetJsonAsync<TJson>(m, token);
	}
	/// <summary>
	/// Adds the default user agent, sends the request, reads the whole body as text and
	/// deserializes it; the result is null when the body deserializes to null.
	/// </summary>
	protected async Task<TJson?> GetJsonAsync<TJson>(IHttpRequestMessageBuilder Message, CancellationToken token = default) {
		var m = Message.UserAgent(UserAgents.Default);
		
		var sender = ApiClient.Sender;
		var hrm = await sender.SendAsync(m, token);
		var json = await hrm.Content.ReadAsStringAsync(token);
		var ret = ConfiguredJsonSerializers.Default.Deserialize<TJson>(json);

		return ret;
	}
	
	protected async Task<ResponseJson> GetResponseAsync(string AbsoluteUri, CancellationToken Token = default) {
		var ret = await GetJsonAsync<ResponseJson>(AbsoluteUri, Token) ?? new ResponseJson();
		return ret;
	}
	protected async Task<ImmutableList<TJson>> GetListAsync<TJson>(string AbsoluteUri, CancellationToken Token = default) {
		var ret = await GetJsonAsync<ImmutableList<TJson>>(AbsoluteUri, Token) ?? ImmutableList.Create<TJson>();
		return ret;
	}

	protected async Task<ImmutableArray<TJson>> GetResponseListAsync<TJson>(string Fragment, CancellationToken Token = default) => (await GetResponseAsync(Fragment, Token)).ToImmutableArray<TJson>();
}
