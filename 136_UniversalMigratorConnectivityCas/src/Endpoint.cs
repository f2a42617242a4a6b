/*
 * Base for API endpoints, which builds absolute URIs against the client's shard API host and reads
 * JSON responses.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public abstract class Endpoint : DisplayClass
{
	public required ApiClient ApiClient { get; init; }

	protected string AbsoluteUri(string? Fragment = null, IEnumerable<(string Key, string Value)>? Query = null)
		=> ApiClient.Shard.ApiHost.AbsoluteUri(Fragment, Query);

	/// <summary>
	/// Converts each KeyValuePair to a tuple for the host, and a null Query stays null.
	/// </summary>
	protected string AbsoluteUri(string? Fragment, IEnumerable<KeyValuePair<string, string>>? Query)
		=> ApiClient.Shard.ApiHost.AbsoluteUri(Fragment, Query?.Select(x => (x.Key, x.Value)));

	protected async Task<T> AcceptJsonAsync<T>(IHttpRequestMessageSender<IHttpRequestMessageBuilder, HttpResponseMessage> Sender, IHttpRequestMessageBuilder Message, CancellationToken Token)
	{
		// The response is disposed only after its body has been read as a string and deserialized
		// with the shared ApiClientSerializer.
		using var Response = await Sender.SendAsync(Message, Token);
		return await AcceptJsonAsync<T>(Response, Token);
	}

	protected async Task<T> AcceptJsonAsync<T>(HttpResponseMessage Response, CancellationToken Token)
	{
		var Json = await Response.Content.ReadAsStringAsync(Token);
		return ApiClientSerializer.Instance.Deserialize<T>(Json);
	}
}

public abstract class Endpoint<TJson> : Endpoint;
