/*
 * Base for the endpoints. It builds absolute https URLs from the shard's host name and a path
 * fragment, then sends requests through the shared client. Replies are read as a temporary file,
 * raw text or JSON. PageAsync posts form arguments and returns a list object that is never null.
 * Subclasses supply paths and compose these helpers.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class Endpoint : DisplayClass
{
	protected ApiClient ApiClient { get; }
	public Endpoint(ApiClient ApiClient)
	{
		this.ApiClient = ApiClient;
	}
	protected string AbsoluteUri(string Fragment)
	=> $"{"https://"}{ApiClient.Shard.HostName}{Fragment}";

	protected async Task<TemporaryFile?> GetStreamAsync(string Fragment, CancellationToken Token = default)
	{
		var absoluteUri = AbsoluteUri(Fragment);
		var message = ApiClient.Builder.HttpGet().Uri(absoluteUri);
		var response = await ApiClient
			.Sender.SendAsync(message, Token).DefaultAwait();
		var ret = await response
			.ReadSuccessAsTemporaryFileAsync(Token).DefaultAwait();
		return ret;
	}

	protected async Task<TJson?> GetJsonAsync<TJson>
	(
	IHttpRequestMessageBuilder Message,
	CancellationToken token = default
	)
	{
		// The status code is not inspected here; whatever body comes back is handed to the
		// deserializer.
		var response = await ApiClient.Sender.SendAsync(Message, token).DefaultAwait();
		var content = await response.Content.ReadAsStringAsync(token).DefaultAwait();
		TJson? ret = ConfiguredJsonSerializers.Default
			.Deserialize<TJson>(content);
		return ret;
	}

	protected async Task<ListResponseJson<TJson>> PageAsync<TJson>
	(
	string Fragment,
	IDictionary<string, string> Args,
	CancellationToken Token = default
	)
	{
		var absoluteUri = AbsoluteUri(Fragment);
		var message = ApiClient.Builder.HttpPost().Uri(absoluteUri).FormContent(Args);
		var ret = await GetJsonAsync<ListResponseJson<TJson>>(message, Token).DefaultAwait();
		// A null deserialization becomes a new default list object, so callers can read it without
		// a null check.
		return ret ?? new ListResponseJson<TJson>();
	}

	protected async Task<string> GetHtmlAsync
	(
	IHttpRequestMessageBuilder Message,
	CancellationToken Token = default
	)
	{
		var response = await ApiClient
			.Sender.SendAsync(Message, Token).DefaultAwait();
		string content = await response.Content.ReadAsStringAsync(Token)
			.DefaultAwait();
		return content;
	}

	/// <summary>
	/// This GET variant resolves the fragment and reuses the message-based overload above.
	/// </summary>
	protected Task<string> GetHtmlAsync(string Fragment, CancellationToken Token = default)
	{
		var absoluteUri = AbsoluteUri(Fragment);
		var message = ApiClient.Builder.HttpGet().Uri(absoluteUri);
		return GetHtmlAsync(message, Token);
	}
}
